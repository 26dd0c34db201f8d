/*
 * A document window that pairs a navigator tree on the left with a content editor panel on the
 * right. It opens either a project or a template catalog and drives the editor from what is
 * selected in the tree. The usual order is construction, then OpenProject or OpenTemplate, which
 * load both databases into the editor and the tree. Showing the form then creates the editor and
 * lays it out. Tree node selections are turned into navigator lists pushed into the editor. The
 * last selected field and key are kept so the editor can ask for them through the OnGetSelected
 * callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORLATIX.App.ValvaRia.VX.CONTENT_EDITORS;
using TORLATIX.Core;
using TORLATIX.Data;
using TORLATIX.ValvaRia;
using TORLATIX.ValvaRia.Business;
using TORLATIX.ValvaRia.Database;
using TORLATIX.ValvaRia.SplashScreen;
using wcui = TORLATIX.ValvaRia.UI;
using wcf = TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.VX
{
    public class Document : Form, IDocument
    {
        private const string CLASS_NAME = "TORLATIX.App.ValvaRia.VX";

        private bool m_disposed = false;
        /// <summary>
        /// Taken from the application-wide environment in Init, so assigning UserDatabase here
        /// changes the database every other part of the application sees.
        /// </summary>
        private TORLATIXCommon.Environment m_environment = null;
        private int m_documentNumber = 0;
        private string m_documentID;
        private DocumentType m_documentType;
        /// <summary>
        /// Created only by LoadEditor for template documents. It is wired to OnGetSelected in
        /// OpenProject or OpenTemplate and unwired in Dispose.
        /// </summary>
        private BaseContentEditor m_documentEditor;
        private Project m_currentProject;
        private MainForm m_documentContainer;
        /// <summary>
        /// Selection state filled by navigatorTree_DataNodeSelected and cleared by the refresh
        /// button. The editor reads it through OnGetSelected. The field stays null for node kinds
        /// that filter by something other than a single column.
        /// </summary>
        private string m_selectedField = null;
        private Guid? m_selectedKey = null;

        private System.ComponentModel.IContainer components = null;
        private TORLATIX.ValvaRia.UI.NavigatorTree navigatorTree;
        private Infragistics.Win.Misc.UltraSplitter splitterDocument;
        private System.Windows.Forms.Panel panelDocument;

        /// <summary>
        /// ReadOnly and Browsable(false) keep these state accessors out of the designer's property
        /// grid. Each one only returns its backing field.
        /// </summary>
        [ReadOnly(true)]
        [Browsable(false)]
        public TORLATIXCommon.Environment Environment
        {
            get { return m_environment; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public int DocumentNumber
        {
            get { return m_documentNumber; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public string DocumentID
        {
            get { return m_documentID; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public DocumentType DocumentType
        {
            get { return m_documentType; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public IDocumentEditor DocumentEditor
        {
            get { return m_documentEditor; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        public Project CurrentProject
        {
            get { return m_currentProject; }
        }

        protected override void Dispose(bool disposing)
        {
            // The flag makes a second Dispose call a no-op, so the editor and tree are never
            // disposed twice.
            if (m_disposed)
                return;

            m_disposed = true;

            if (disposing)
            {
                if (m_documentEditor != null)
                {
                    // Unhooking first stops the editor from calling back into this form while it
                    // is being torn down.
                    m_documentEditor.OnGetSelected -= new Document_OnGetSelected(OnGetSelected);
                    // Template editors are told they are being disposed before Dispose runs, the
                    // same step LoadEditor takes when it replaces an editor.
                    if (m_documentEditor is TemplateContentEditor)
                        (m_documentEditor as TemplateContentEditor).OnDisposing = true;
                    m_documentEditor.Dispose();
                }

                m_currentProject = null;
                m_documentContainer = null;

                // Removes the error handler that OpenProject attached, so the shared database no
                // longer holds a reference to this form.
                if (UserDatabase != null)
                    ((Database)UserDatabase).OnError -= new Database_OnError(OnDatabaseError);

                navigatorTree.Dispose();

                if (components != null) components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Form events
        /// <summary>
        /// Only the Template type creates an editor here. Any earlier template editor is unhooked
        /// and disposed first, so repeated calls never stack two editors in the panel. For other
        /// types the current m_documentEditor is kept and only re-added if it is not null. Layout
        /// is suspended on both the form and the panel while the control is inserted.
        /// </summary>
        private void LoadEditor(DocumentType documentType)
        {
            SuspendLayout();
            panelDocument.SuspendLayout();

            if (documentType == DocumentType.Template)
            {
                if (m_documentEditor != null)
                {
                    m_documentEditor.OnGetSelected -= new Document_OnGetSelected(OnGetSelected);
                    if (m_documentEditor is TemplateContentEditor)
                        (m_documentEditor as TemplateContentEditor).OnDisposing = true;
                    m_documentEditor.Dispose();
                    m_documentEditor = null;
                }

                m_documentEditor = new TemplateContentEditor();
            }

            if (m_documentEditor != null)
            {
                // The editor fills the panel and receives the same navigator tree, so it can work
                // with the nodes shown on the left.
                m_documentEditor.Location = new Point(0, 0);
                m_documentEditor.Size = new Size(panelDocument.Width, panelDocument.Height);
                m_documentEditor.Dock = DockStyle.Fill;
                m_documentEditor.Name = "editor";
                m_documentEditor.TabIndex = 0;
                m_documentEditor.NavigatorTree = navigatorTree;
                panelDocument.Controls.Add(m_documentEditor);
            }

            panelDocument.ResumeLayout(false);
            ResumeLayout(false);
        }

        private void Document_Activated(object sender, EventArgs e)
        {
            // Activation marks this window as the application's current document. FormClosing
            // clears it again.
            ValvaRiaCommon.Application.CurrentDocument = this;
        }

        private void Document_ResizeEnd(object sender, EventArgs e)
        {

        }

        private void Document_Shown(object sender, EventArgs e)
        {
            // The editor is created only when the form is first shown. Calls that need
            // m_documentEditor must therefore come after Shown.
            LoadEditor(m_documentType);
            m_documentEditor.MakeGeometry();
        }

        private void Document_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Pending user-database changes are committed before the window closes and before the
            // current-document reference is released.
            if (m_environment.UserDatabase != null)
                ((Database)m_environment.UserDatabase).Commit(true, false);

            ValvaRiaCommon.Application.CurrentDocument = null;
            base.Dispose();
        }

        private void Document_FormClosed(object sender, FormClosedEventArgs e)
        {

        }

        private void Init()
        {
            m_environment = TORLATIXCommon.Application.Environment;
        }
        #endregion

        #region Constructors
        public Document()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// documentNumber only feeds the default title, for example 3 gives "New Document : 3".
        /// documentType selects the editor and the tree layout. The parameterless constructor
        /// leaves number 0 and type None.
        /// </summary>
        public Document(MainForm documentContainer, int documentNumber, string documentID = null, DocumentType documentType = DocumentType.None)
        {
            m_documentContainer = documentContainer;
            m_documentNumber = documentNumber;
            m_documentID = documentID;
            m_documentType = documentType;
            InitializeComponent();
            Init();
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Sets the title from the document type and number before the form becomes visible.
        /// </summary>
        public void Show()
        {
            SetTitle();
            base.Show();
        }

        /// <summary>
        /// Passes the inactivity notice straight on to the editor.
        /// </summary>
        public void NotifyInactivity()
        {
            m_documentEditor.NotifyInactivity();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Template documents always get the translated template title, and proj is ignored. Other
        /// documents use proj when given, otherwise the numbered default.
        /// </summary>
        private void SetTitle(string proj = null)
        {
            if (m_documentType == DocumentType.Template)
            {
                Text = Translation.Txt(CLASS_NAME, "TxtTemplateTitle", "Template-Editor");
            }
            else
            {
                if (proj != null)
                    Text = proj;
                else
                    Text = "New Document : " + m_documentNumber.ToString();
            }
        }

        /// <summary>
        /// Read from the global environment, the same object m_environment refers to after Init.
        /// </summary>
        SystemDatabase SystemDatabase
        {
            get { return TORLATIXCommon.Application.Environment.SystemDatabase; }
        }

        UserDatabase UserDatabase
        {
            get
            {
                return m_environment.UserDatabase;
            }
            set
            {
                m_environment.UserDatabase = value;
            }
        }

        /// <summary>
        /// Returns null until a user database has been opened, so the tree may receive a null meta
        /// database in template mode.
        /// </summary>
        MetaDatabase MetaDatabase
        {
            get
            {
                if (m_environment.UserDatabase == null)
                    return null;

                return m_environment.UserDatabase.MetaDatabase;
            }
        }

        /// <summary>
        /// Callback the editor uses to pull the tree selection. It reports the values stored by the
        /// last data-node selection, or nulls after a refresh.
        /// </summary>
        void OnGetSelected(object sender, out string selectedField, out Guid? selectedKey)
        {
            selectedField = m_selectedField;
            selectedKey = m_selectedKey;
        }

        /// <summary>
        /// Maps the selected node's kind to a filter and pushes the resulting navigator list into
        /// the editor. Unmatched kinds leave the editor's source unchanged. The key is stored for
        /// every kind, but only asset and location nodes also record a field name.
        /// </summary>
        private void navigatorTree_DataNodeSelected(object sender, wcui.NavigatorTreeEventArgs e)
        {
            m_selectedField = null;
            m_selectedKey = e.Node.Key;
            List<NavigatorObjects> noaList = new List<NavigatorObjects>();

            if (e.Node.DataOrigin == BaseObjects<TechAsset, wcf.TECHASST>.OBJECT_NAME)
            {
                m_selectedField = "OBJ_TechAsst_FK";
                // Builds a single-column equality filter on the recorded field, for example
                // OBJ_TechAsst_FK = '<node key>'.
                noaList = UserDatabase.NODENavigatorShortList(m_selectedField + " = '" + m_selectedKey.ToString() + "'").ToList();

                m_documentEditor.NavigatorSource = noaList;
            }
            else if (e.Node.DataOrigin == BaseObjects<_Location, wcf.LOCATION>.OBJECT_NAME)
            {
                m_selectedField = "OBJ_Location_REF";
                noaList = UserDatabase.NODENavigatorShortList(m_selectedField + " = '" + m_selectedKey.ToString() + "'").ToList();

                m_documentEditor.NavigatorSource = noaList;
            }
            else if (e.Node.DataOrigin == BaseObjects<Participant, wcf.PARTICIPANT>.OBJECT_NAME)
            {
                noaList = UserDatabase.NODENavigatorShortListByParticipant("OPX_Participant_REF = '" + m_selectedKey.ToString() + "'").ToList();

                m_documentEditor.NavigatorSource = noaList;
            }
            else if (e.Node.DataOrigin == BaseObjects<Section, wcf.SECTION>.OBJECT_NAME)
            {
                // A section yields the nodes at its two ends. If both references are set, the
                // clause becomes "(OBJ_PK = 'a') OR (OBJ_PK = 'b') OR ", and the trailing four
                // characters " OR " are cut off. With neither set, the empty clause is passed, the
                // same value OpenProject uses for its first full list.
                Section section = UserDatabase.FindSectionByPK(m_selectedKey.Value);
                if (section.IsValid())
                {
                    string whereClause = "";

                    if (section.Data.OBJ_FromNode_REF.HasValue)
                        whereClause += "(OBJ_PK = '" + section.Data.OBJ_FromNode_REF.ToString() + "') OR ";
                    if (section.Data.OBJ_ToNode_REF.HasValue)
                        whereClause += "(OBJ_PK = '" + section.Data.OBJ_ToNode_REF.ToString() + "') OR ";

                    if (whereClause != "")
                        whereClause = whereClause.Substring(0, whereClause.Length - 4);

                    noaList = UserDatabase.NODENavigatorShortList(whereClause).ToList();

                    m_documentEditor.NavigatorSource = noaList;
                }
            }
            else if (e.Node.DataOrigin == BaseObjects<NodeInspection, wcf.NODINSP>.OBJECT_NAME)
            {
                // Inspection and job nodes both use the by-inspection query, filtered on the
                // inspection key or on its job foreign key.
                m_documentEditor.NavigatorSource = UserDatabase.NODENavigatorShortListByInspection("INS_PK = '" + m_selectedKey.ToString() + "'").ToList();
            }
            else if (e.Node.DataOrigin == BaseObjects<Job, wcf.JOB>.OBJECT_NAME)
            {
                noaList = UserDatabase.NODENavigatorShortListByInspection("INS_Job_FK = '" + m_selectedKey.ToString() + "'").ToList();

                m_documentEditor.NavigatorSource = noaList;
            }
            else if (e.Node.DataOrigin == BaseObjects<CatalogDir, wcf.CATDIR>.OBJECT_NAME)
            {
                // Catalog directories trigger an XML template import unless the system database's
                // data source contains the fixed marker string. After an import the current tree
                // level is rebuilt so the new templates appear, and the editor's list is cleared
                // either way.
                if (!((Database)TORLATIXCommon.Application.Environment.SystemDatabase).Connector.Connection.DataSource.ToLowerInvariant().Contains("rk5r0endst"))
                {
                    ImportXmlTemplateIntoDatabase(e.Node.Key);

                    navigatorTree.RebuildCurrentLevel();
                }

                m_documentEditor.NavigatorSource = null;
            }
            else if (e.Node.DataOrigin == BaseObjects<SysTemplate, wcf.SYSTPL>.OBJECT_NAME)
            {
                // A system template gives a one-entry list holding just its own primary key.
                SysTemplate selected = SystemDatabase.FindSysTemplateByPK(m_selectedKey.Value);

                if (selected.IsValid())
                {
                    noaList.Add(new NavigatorObjects(selected.PrimaryKey));

                    m_documentEditor.NavigatorSource = noaList;
                }
            }

            noaList.IsValid();
        }

        private void navigatorTree_ParagraphNodeSelected(object sender, wcui.NavigatorTreeEventArgs e)
        {

        }

        private void navigatorTree_MoreNodeSelected(object sender, wcui.NavigatorTreeEventArgs e)
        {

        }

        private void navigatorTree_NodeError(object sender, wcui.NavigatorTreeEventArgs e)
        {

        }

        /// <summary>
        /// Builds the template tree's first level: one paragraph per catalog base type, each
        /// leading to level 1, plus a final "&lt;Not assigned&gt;" paragraph leading to level 3.
        /// With three base types, indices 0 to 2 hold the types and index 3 holds the extra entry.
        /// </summary>
        private void BuildTemplateTree()
        {
            string[] catalogParagraphs = SystemDatabase.CatalogBaseTypes();

            wcui.NavigatorParagraph[] levelParagraphs = new wcui.NavigatorParagraph[catalogParagraphs.Length + 1];

            for (int i = 0; i < catalogParagraphs.Length; i++)
            {
                levelParagraphs[i] = new wcui.NavigatorParagraph()
                {
                    Name = catalogParagraphs[i],
                    IconName = null,
                    NextLevel = 1,
                    Visible = true
                };
            }

            levelParagraphs[catalogParagraphs.Length] = new wcui.NavigatorParagraph()
            {
                Name = Translation.Txt(CLASS_NAME, "TxtNotAssigned", "<Not assigned>"),
                IconName = null,
                NextLevel = 3,
                Visible = true
            };

            string strWhereCatalogDir = null;
            // Users below level 9 only see the catalog directories assigned to them. With two
            // assignments the filter becomes "((T0.CDIR_PK = GUID 'x') OR (T0.CDIR_PK = GUID
            // 'y'))". For level 9 and above the filter stays null.
            if (TORLATIXCommon.Application.CurrentUser.UserLevel < 9)
            {
                TORLATIX.ValvaRia.Data.EF.CATUX[] cUsers = TORLATIXCommon.Application.Environment.SystemDatabase.CATUXS("T0.CUX_User_FK = GUID '" + TORLATIXCommon.Application.CurrentUser.PrimaryKey.ToString() + "'");
                if (cUsers.Length > 0)
                {
                    foreach (wcf.CATUX cUser in cUsers)
                    {
                        strWhereCatalogDir += "(T0.CDIR_PK = GUID '" + cUser.CUX_CatalogDir_FK.ToString() + "') OR ";
                    }
                    if (strWhereCatalogDir.Length > 4)
                        strWhereCatalogDir = strWhereCatalogDir.Substring(0, strWhereCatalogDir.Length - 4);
                    strWhereCatalogDir = "(" + strWhereCatalogDir + ")";
                }
                else
                    strWhereCatalogDir = "(T0.CDIR_PK = GUID '" + System.Guid.NewGuid().ToString() + "')";

            }
            // The directory filter becomes the second entry of the filter array. The computed
            // paragraphs then replace those of the model's first level.
            var levels = wcui.NavigatorTreeToolBox.ModelTemplateDirectory(SystemDatabase.GetDatabaseType(), new string[] { null, strWhereCatalogDir });
            levels[0].Paragraphs = levelParagraphs;
            navigatorTree.Levels = levels;
        }

        /// <summary>
        /// Stores every template listed for the catalog in the system database, once per TemplateId
        /// because of DistinctBy. Models without SYSTPL rows are skipped. The loading box is closed
        /// in finally, so it also goes away when an import throws.
        /// </summary>
        private void ImportXmlTemplateIntoDatabase(Guid catalogPk)
        {
            try
            {
                LoadingBoxGateway.Show(this, Translation.Txt(CLASS_NAME, "Document_ImportingXmlTemplate", "Importing template into database"));

                foreach (var template in TORLATIX.ValvaRia.Template.TemplateCatalogProvider.GetEntriesForACatalog(catalogPk, false).DistinctBy(t => t.TemplateId))
                {
                    var templateModel = TORLATIX.ValvaRia.XmlTemplates.GetTemplateEFModel(template.TemplateId);
                    if (templateModel != null && templateModel.SYSTPL.Count > 0)
                        TORLATIX.ValvaRia.XmlTemplates.StoreEFModel(templateModel, SystemDatabase);
                }
            }
            finally
            {
                LoadingBoxGateway.Close(false);
            }
        }

        /// <summary>
        /// Handles the navigator toolbar. Tree type 1 builds the template or section tree depending
        /// on the document type. Tree type 2, the job tree, only applies to Manager documents. The
        /// find and filter buttons do nothing here.
        /// </summary>
        private void navigatorTree_ToolStripItemClicked(object sender, wcui.NavigatorTreeCmdArgs e)
        {
            switch (e.ItemClickedName)
            {
                case "toolButtonTreeType1":
                    if (m_documentType == DocumentType.Template)
                        BuildTemplateTree();
                    else
                        navigatorTree.Levels = wcui.NavigatorTreeToolBox.ModelMainNodeNavigator(UserDatabase.GetDatabaseType());
                    navigatorTree.BuildTree();
                    break;
                case "toolButtonTreeType2":
                    if (m_documentType != DocumentType.Manager)
                        break;
                    navigatorTree.Levels = wcui.NavigatorTreeToolBox.ModelMainJobNavigator(UserDatabase.GetDatabaseType());
                    navigatorTree.BuildTree();
                    break;
                case "toolButtonRefresh":
                    // Refresh clears the stored selection so OnGetSelected reports nothing. It
                    // then rebuilds the template tree, or reloads the full node list for other
                    // documents. An empty result makes the editor add a new item, as on opening.
                    m_selectedField = null;
                    m_selectedKey = null;
                    if (m_documentType == DocumentType.Template)
                    {
                        BuildTemplateTree();
                        navigatorTree.BuildTree(true);
                    }
                    else
                    {
                        List<NavigatorObjects> noaList = UserDatabase.NODENavigatorShortList("").ToList();
                        m_documentEditor.NavigatorSource = noaList;
                        if (noaList.Count < 1)
                            m_documentEditor.PerformAction("AddNewItem");
                    }

                    break;
                case "toolButtonFindFirst":
                    break;
                case "toolButtonFindNext":
                    break;
                case "toolButtonFilterApply":
                    break;
                case "toolButtonFilterRemove":
                    break;
            }
        }

        /// <summary>
        /// Each database error opens a modal status dialog for the database that raised it. The
        /// dialog is disposed as soon as it closes.
        /// </summary>
        private void OnDatabaseError(object sender, string fromMethod, ObjectState currentState, ObjectState priorState)
        {
            using (wcui.DatabaseStatus databaseStatus = new wcui.DatabaseStatus(TORLATIXCommon.Application.Title))
            {
                databaseStatus.ShowDialog((Database)sender, fromMethod, currentState, priorState, null);
            }
        }

        /// <summary>
        /// Order matters here. The connector and user database must exist before the project, the
        /// versions and the meta database can be read. The meta database must be attached before
        /// FillNavigatorTree reads MetaDatabase. The editor needs m_documentEditor, so it has to
        /// have been created, which happens in Document_Shown. Returns the opened database, which
        /// is also stored in the shared environment.
        /// </summary>
        public UserDatabase OpenProject(ProjectDir projectDir)
        {
            Cursor.Current = Cursors.WaitCursor;

            m_environment.UserConnector = new DataConnector(new DataConnector(projectDir.GetConnection()), "WCUSER", true);
            UserDatabase = new UserDatabase(m_environment.UserConnector, false);
            m_currentProject = UserDatabase.CurrentProject();
            SystemDatabase.Version();
            VersionObjects userVersion = UserDatabase.Version();
            UserDatabase.AttachMetaDb();
            ((Database)UserDatabase).OnError += new Database_OnError(OnDatabaseError);

            // The title shows the project key and the user database's version text.
            string title = "Project: '" + m_currentProject.Data.PRJ_Key + "' on '" + userVersion.Text + "'";
            SetTitle(title);

            m_documentEditor.SystemDatabase = SystemDatabase;
            m_documentEditor.UserDatabase = UserDatabase;
            m_documentEditor.CurrentProject = CurrentProject;
            m_documentEditor.OnGetSelected += new Document_OnGetSelected(OnGetSelected);
            m_documentEditor.Show();
            // An empty database makes the editor start with a new item instead of an empty list.
            List<NavigatorObjects> noaList = UserDatabase.NODENavigatorShortList("").ToList();
            m_documentEditor.NavigatorSource = noaList;
            if (noaList.Count < 1)
                m_documentEditor.PerformAction("AddNewItem");

            FillNavigatorTree();

            Cursor.Current = Cursors.Default;

            return UserDatabase;
        }

        /// <summary>
        /// Uses the environment's databases rather than the argument, and only wires a user
        /// database and project if one is already open.
        /// </summary>
        public void OpenTemplate(UserDatabase userDatabase)
        {
            Cursor.Current = Cursors.WaitCursor;
            m_documentEditor.SystemDatabase = TORLATIXCommon.Application.Environment.SystemDatabase;
            if (TORLATIXCommon.Application.Environment.UserDatabase != null)
            {
                m_documentEditor.UserDatabase = TORLATIXCommon.Application.Environment.UserDatabase;
                m_documentEditor.CurrentProject = TORLATIXCommon.Application.Environment.UserDatabase.CurrentProject();
            }
            m_documentEditor.OnGetSelected += new Document_OnGetSelected(OnGetSelected);
            m_documentEditor.Show();

            FillNavigatorTree();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Hands the three databases to the tree, runs its preset sequence, and then builds the
        /// first tree by simulating a click on the tree-type-1 button. The initial tree therefore
        /// goes through the same path as a later click.
        /// </summary>
        private void FillNavigatorTree()
        {
            navigatorTree.SystemDatabase = SystemDatabase;
            navigatorTree.UserDatabase = UserDatabase;
            navigatorTree.MetaDatabase = MetaDatabase;
            navigatorTree.BeforePreset("", 0);
            navigatorTree.Preset(SystemDatabase, false);
            navigatorTree.AfterPreset();

            // Non-template documents label the two tree types. Template documents keep the empty
            // labels set by the designer.
            if (m_documentType != DocumentType.Template)
            {
                navigatorTree.TreeType1Text = "Section Tree";
                navigatorTree.TreeType2Text = "Inspection Tree";
            }

            navigatorTree_ToolStripItemClicked(navigatorTree, new wcui.NavigatorTreeCmdArgs(new ToolStripButton("", null, null, "toolButtonTreeType1")));
        }

        private void Document_KeyPress(object sender, KeyPressEventArgs e)
        {

        }

        private void Document_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview on the form lets every key reach this handler before the focused control,
            // and each one is forwarded to the editor.
            m_documentEditor.PerformKey(sender, e);
        }
        #endregion

        #region WinForms designer
        /// <summary>
        /// The tree docks left at 248 pixels and the splitter takes the next 12. The panel fills
        /// the rest, 984 - 260 = 724 pixels wide. Controls are added panel first, because WinForms
        /// docks the last-added control first, so the tree claims its edge before the panel fills
        /// the remaining space.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            // Navigator tree
            this.navigatorTree = new TORLATIX.ValvaRia.UI.NavigatorTree();
            this.navigatorTree.AdvancedList_SelectedIndexChanged = null;
            this.navigatorTree.CatalogDatabase = null;
            this.navigatorTree.Dock = System.Windows.Forms.DockStyle.Left;
            this.navigatorTree.Levels = null;
            this.navigatorTree.Location = new System.Drawing.Point(0, 0);
            this.navigatorTree.Margin = new System.Windows.Forms.Padding(0);
            this.navigatorTree.MetaDatabase = null;
            this.navigatorTree.Name = "navigatorTree";
            this.navigatorTree.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.navigatorTree.Size = new System.Drawing.Size(248, 662);
            this.navigatorTree.SystemDatabase = null;
            this.navigatorTree.TabIndex = 0;
            this.navigatorTree.ToolStripVisible = true;
            this.navigatorTree.TreeFont = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.navigatorTree.TreeFullRowSelect = false;
            this.navigatorTree.TreeType1Text = "";
            this.navigatorTree.TreeType2Text = "";
            this.navigatorTree.TreeType3Text = "";
            this.navigatorTree.TreeUseColumns = false;
            this.navigatorTree.UserDatabase = null;
            this.navigatorTree.DataNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.navigatorTree_DataNodeSelected);
            this.navigatorTree.MoreNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.navigatorTree_MoreNodeSelected);
            this.navigatorTree.ParagraphNodeSelected += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.navigatorTree_ParagraphNodeSelected);
            this.navigatorTree.NodeError += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeEventArgs>(this.navigatorTree_NodeError);
            this.navigatorTree.ToolStripItemClicked += new System.EventHandler<TORLATIX.ValvaRia.UI.NavigatorTreeCmdArgs>(this.navigatorTree_ToolStripItemClicked);

            // Splitter between navigator and document editor
            this.splitterDocument = new Infragistics.Win.Misc.UltraSplitter();
            this.splitterDocument.Location = new System.Drawing.Point(248, 0);
            this.splitterDocument.Name = "splitterDocument";
            this.splitterDocument.RestoreExtent = 0;
            this.splitterDocument.Size = new System.Drawing.Size(12, 662);
            this.splitterDocument.TabIndex = 1;

            // Panel holding the document editor
            this.panelDocument = new System.Windows.Forms.Panel();
            this.panelDocument.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelDocument.Location = new System.Drawing.Point(248 + 12, 0);
            this.panelDocument.Name = "panelDocument";
            this.panelDocument.Size = new System.Drawing.Size(984 - 260, 662);
            this.panelDocument.TabIndex = 2;

            // Form
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 662);
            this.Controls.Add(this.panelDocument);
            this.Controls.Add(this.splitterDocument);
            this.Controls.Add(this.navigatorTree);
            this.KeyPreview = true;
            this.Name = "Document";
            this.Text = "Document";
            this.Activated += new System.EventHandler(this.Document_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Document_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Document_FormClosed);
            this.Shown += new System.EventHandler(this.Document_Shown);
            this.ResizeEnd += new System.EventHandler(this.Document_ResizeEnd);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Document_KeyDown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Document_KeyPress);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
