/*
 * Shows rows from the ValvaRia databases, or from a source object, as a tree that loads level by
 * level on demand. BuildTree loads level 0 from Levels. Each node that has a level below it gets a
 * blank placeholder child, so it shows an expand button. Expanding a node calls FillChildren,
 * which looks up the next level and loads its rows through LoadLevel and ReadItems. ReadItems
 * calls a query method by reflection, with criteria built from the parent's key or paragraph name.
 * A node's Tag marks that its children were loaded. Levels and the databases must be set before
 * BuildTree. The tool strip's find buttons search the loaded nodes, and every tool strip click is
 * passed on to the host.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Data;
using TORLATIX.ValvaRia.Database;

namespace TORLATIX.ValvaRia.UI
{
    /// <summary>
    /// One level of a <see cref="NavigatorTree"/>: where its rows come from (the query method
    /// MethodName, TableName + "S" by default, of one of the tree's databases, or of its
    /// SourceObject when DataSourceType is SourceObject; every such method takes an entity SQL
    /// criteria, an order, skip and take), which fields give a node's key, text and icon, and how a
    /// child level is joined to its parent node.
    /// </summary>
    public class NavigatorTreeDataSource
    {
        /// <summary>
        /// Should equal this level's index in Levels: nodes are stamped with it, and FillChildren
        /// finds a node's level again by indexing Levels with it.
        /// </summary>
        public int Level { get; set; }
        public string Name { get; set; }
        /// <summary>The business object name the level's nodes carry as DataOrigin.</summary>
        public string DataOrigin { get; set; }
        /// <summary>
        /// SourceObject reads from the SourceObject property; WCUSER, WCMETA and WCCAT read from
        /// their databases; any other value reads from SystemDatabase.
        /// </summary>
        public WCSchemaType DataSourceType { get; set; }
        public string TableName { get; set; }
        /// <summary>Fixed SQL condition of the level (no user values; parent keys go as parameters).</summary>
        public string Criteria { get; set; }
        /// <summary>
        /// Must name a public method taking (string criteria, string order, int, int); ReadItems
        /// passes 0 for both ints.
        /// </summary>
        public string MethodName { get; set; }
        /// <summary>
        /// The value may be a Guid or a string parsed as a GUID; anything else gives the node
        /// Guid.Empty.
        /// </summary>
        public string KeyFieldName { get; set; }
        public string TextFieldName { get; set; }
        /// <summary>
        /// The value becomes the node's Type and is also used as its ImageList key and ColorList
        /// key.
        /// </summary>
        public string IconFieldName { get; set; }
        /// <summary>
        /// Prefixed with "T0." unless the level reads from SourceObject.
        /// </summary>
        public string OrderFieldName { get; set; }
        /// <summary>The field of this level that holds the key of the parent node.</summary>
        public string ParentKeyField { get; set; }
        /// <summary>"*" when every parent node has children on this level.</summary>
        public string ChildFieldName { get; set; }
        /// <summary>
        /// -1 means the children come from Level + 1.
        /// </summary>
        public int NextLevel { get; set; } = -1;
        public Font Font { get; set; }
        public ImageList ImageList { get; set; }
        public Dictionary<string, Color> ColorList { get; set; }
        public bool Visible { get; set; } = true;
        /// <summary>Fixed heading nodes shown on this level instead of its rows.</summary>
        public NavigatorParagraph[] Paragraphs { get; set; }
        /// <summary>The field that holds a paragraph's name, for the rows below a paragraph of the level above.</summary>
        public string ParagraphFieldName { get; set; }
    }

    /// <summary>A fixed heading node of a level (instead of data rows); its children come from the level NextLevel.</summary>
    public class NavigatorParagraph
    {
        public string Name { get; set; }
        public string IconName { get; set; }
        /// <summary>
        /// Unlike a level's NextLevel, -1 here means the paragraph has no children.
        /// </summary>
        public int NextLevel { get; set; } = -1;
        public bool Visible { get; set; } = true;
    }

    /// <summary>A node of a <see cref="NavigatorTree"/>: the key, type and data item of one row of a level.</summary>
    public class NavigatorTreeNode : TreeNode
    {
        public NavigatorTreeNode(string text, string type, Guid key) : base(text)
        {
            Type = type;
            Key = key;
        }

        /// <summary>
        /// Guid.Empty for paragraph nodes and for rows whose key could not be read as a GUID.
        /// </summary>
        public Guid Key { get; set; }
        public string Type { get; set; }
        public string DataOrigin { get; set; }
        /// <summary>
        /// FillChildren uses this to find which level produced the node.
        /// </summary>
        public int Level { get; set; }
        public object DataItem { get; set; }
        public Image Image { get; set; }

        public Font Font
        {
            get { return NodeFont; }
            set { NodeFont = value; }
        }
    }

    /// <summary>
    /// Error is set only for NodeError, whose Node is null when the top level fails to load.
    /// </summary>
    public class NavigatorTreeEventArgs : EventArgs
    {
        public NavigatorTreeEventArgs(NavigatorTreeNode node, Exception error = null)
        {
            Node = node;
            Error = error;
        }

        public NavigatorTreeNode Node { get; }
        public Exception Error { get; }
    }

    /// <summary>A click on one of the tree's tool strip buttons; ItemClickedName is the button's name.</summary>
    public class NavigatorTreeCmdArgs : EventArgs
    {
        public NavigatorTreeCmdArgs(ToolStripItem item)
        {
            Item = item;
        }

        public ToolStripItem Item { get; }

        public string ItemClickedName
        {
            get { return Item?.Name; }
        }
    }

    /// <summary>
    /// A tree of database objects, level by level (see <see cref="NavigatorTreeDataSource"/>),
    /// with a tool strip for the tree types, refresh and search.
    /// </summary>
    public class NavigatorTree : UserControl
    {
        private readonly ToolStrip m_toolStrip = new ToolStrip();
        private readonly TreeView m_tree = new TreeView();
        /// <summary>
        /// The tree type buttons stay hidden until SetTypeButton gives them text.
        /// </summary>
        private readonly ToolStripButton m_type1 = new ToolStripButton { Name = "toolButtonTreeType1" };
        private readonly ToolStripButton m_type2 = new ToolStripButton { Name = "toolButtonTreeType2" };
        private readonly ToolStripButton m_type3 = new ToolStripButton { Name = "toolButtonTreeType3" };
        private readonly ToolStripButton m_refresh = new ToolStripButton { Name = "toolButtonRefresh", Text = "Refresh" };
        private readonly ToolStripTextBox m_findText = new ToolStripTextBox { Name = "toolTextFind" };
        private readonly ToolStripButton m_findFirst = new ToolStripButton { Name = "toolButtonFindFirst", Text = "Find" };
        private readonly ToolStripButton m_findNext = new ToolStripButton { Name = "toolButtonFindNext", Text = "Next" };
        private readonly ToolStripButton m_filterApply = new ToolStripButton { Name = "toolButtonFilterApply", Text = "Filter" };
        /// <summary>
        /// Lets BuildTree expand the whole tree again after each rebuild.
        /// </summary>
        private bool m_autoExpand;
        /// <summary>
        /// Start point for "Next"; ClearTree resets it because its node is gone.
        /// </summary>
        private NavigatorTreeNode m_lastFound;

        public NavigatorTree()
        {
            m_tree.Dock = DockStyle.Fill;
            m_tree.HideSelection = false;
            m_toolStrip.Items.AddRange(new ToolStripItem[] { m_type1, m_type2, m_type3, m_refresh, m_findText, m_findFirst, m_findNext, m_filterApply });
            // The find text box is included, so a click on it also reaches ToolStripItemClicked.
            foreach (ToolStripItem item in m_toolStrip.Items)
                item.Click += (s, e) => OnToolStripItemClicked((ToolStripItem)s);
            m_type1.Visible = m_type2.Visible = m_type3.Visible = false;
            m_tree.AfterSelect += (s, e) => OnNodeSelected(e.Node as NavigatorTreeNode);
            // Children are loaded lazily, just before a node opens.
            m_tree.BeforeExpand += (s, e) => FillChildren(e.Node as NavigatorTreeNode);
            m_tree.ItemDrag += (s, e) =>
            {
                // DoDragDrop runs the drag loop and returns only when the drop ends; NodeDrag is
                // raised first so the host can prepare for it.
                if (AllowDrag && e.Item is NavigatorTreeNode node)
                {
                    NodeDrag?.Invoke(this, new NavigatorTreeEventArgs(node));
                    DoDragDrop(node, DragDropEffects.Move | DragDropEffects.Copy);
                }
            };
            m_tree.DragEnter += (s, e) => NodeDragEnter?.Invoke(this, e);
            m_tree.DragOver += (s, e) => NodeDragOver?.Invoke(this, e);
            m_tree.DragDrop += (s, e) => NodeDragDrop?.Invoke(this, e);
            Controls.Add(m_tree);
            // Adding the fill-docked tree before the top-docked tool strip lets the strip take its
            // edge and the tree take the remaining space.
            Controls.Add(m_toolStrip);
        }

        public event EventHandler<NavigatorTreeEventArgs> DataNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> MoreNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> ParagraphNodeSelected;
        public event EventHandler<NavigatorTreeEventArgs> NodeError;
        public event EventHandler<NavigatorTreeEventArgs> NodeDrag;
        public event EventHandler<NavigatorTreeCmdArgs> ToolStripItemClicked;
        public event DragEventHandler NodeDragEnter;
        public event DragEventHandler NodeDragOver;
        public event DragEventHandler NodeDragDrop;

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EventHandler AdvancedList_SelectedIndexChanged { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SystemDatabase SystemDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UserDatabase UserDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MetaDatabase MetaDatabase { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public CatalogDatabase CatalogDatabase { get; set; }
        /// <summary>The object whose methods (MethodName of a level) give that level's rows.</summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SourceObject { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NavigatorTreeDataSource[] Levels { get; set; }

        public Orientation Orientation { get; set; }
        public bool AllowDrag { get; set; }

        public override bool AllowDrop
        {
            get { return m_tree.AllowDrop; }
            set { m_tree.AllowDrop = value; }
        }
        public bool TreeUseColumns { get; set; }
        public string Title { get; private set; }

        public bool ToolStripVisible
        {
            get { return m_toolStrip.Visible; }
            set { m_toolStrip.Visible = value; }
        }

        public bool ToolButonFilterVisible
        {
            get { return m_filterApply.Visible; }
            set { m_filterApply.Visible = value; }
        }

        public bool ToolButtonTreeVisible
        {
            // Available reads each button's own setting, unaffected by whether the tool strip
            // itself is shown.
            get { return m_type1.Available || m_type2.Available || m_type3.Available; }
            // A button only becomes available when it has text, so setting this to true never
            // shows an empty type button.
            set { m_type1.Available = value && !string.IsNullOrEmpty(m_type1.Text); m_type2.Available = value && !string.IsNullOrEmpty(m_type2.Text); m_type3.Available = value && !string.IsNullOrEmpty(m_type3.Text); }
        }

        public string TreeType1Text { get { return m_type1.Text; } set { SetTypeButton(m_type1, value); } }
        public string TreeType2Text { get { return m_type2.Text; } set { SetTypeButton(m_type2, value); } }
        public string TreeType3Text { get { return m_type3.Text; } set { SetTypeButton(m_type3, value); } }

        public Font TreeFont
        {
            get { return m_tree.Font; }
            set { m_tree.Font = value; }
        }

        public bool TreeFullRowSelect
        {
            get { return m_tree.FullRowSelect; }
            set { m_tree.FullRowSelect = value; }
        }

        public TreeNodeCollection Root
        {
            get { return m_tree.Nodes; }
        }

        public NavigatorTreeNode CurrentNode
        {
            get { return m_tree.SelectedNode as NavigatorTreeNode; }
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get { return m_tree.ContextMenuStrip; }
            set { m_tree.ContextMenuStrip = value; }
        }

        /// <summary>
        /// Empty or null text hides the button.
        /// </summary>
        private static void SetTypeButton(ToolStripButton button, string text)
        {
            button.Text = text;
            button.Visible = !string.IsNullOrEmpty(text);
        }

        public void BeforePreset(string title, int option = 0)
        {
            Title = title;
            ClearTree();
        }

        public void Preset(Database.Database database, bool readOnly)
        {
            // Only the first SystemDatabase passed in is kept; other database types are ignored
            // here.
            if (database is SystemDatabase system && SystemDatabase == null)
                SystemDatabase = system;
            m_tree.LabelEdit = false;
        }

        public void AfterPreset()
        {
            // The tree shows images from the first level that has an ImageList, while LoadLevel
            // checks keys against each level's own list.
            m_tree.ImageList = Levels?.FirstOrDefault(l => l?.ImageList != null)?.ImageList;
        }

        public void SetAutoExpand(bool autoExpand, bool hideButtons)
        {
            m_autoExpand = autoExpand;
            m_tree.ShowPlusMinus = !hideButtons;
            if (autoExpand)
                m_tree.ExpandAll();
        }

        public void ClearTree()
        {
            m_tree.Nodes.Clear();
            m_lastFound = null;
        }

        /// <summary>Builds the tree from its first level; keepSelection reselects the node of the same key.</summary>
        public void BuildTree(bool keepSelection = false)
        {
            // The key is read before ClearTree discards the nodes; paragraph nodes all have
            // Guid.Empty, so the first such node would be reselected.
            Guid? selected = keepSelection ? CurrentNode?.Key : null;
            // BeginUpdate suppresses repainting while nodes are added; the finally block runs
            // EndUpdate even on the early return below.
            m_tree.BeginUpdate();
            try
            {
                ClearTree();
                if (Levels == null || Levels.Length == 0 || Levels[0] == null)
                    return;
                foreach (NavigatorTreeNode node in LoadLevel(Levels[0], null))
                    m_tree.Nodes.Add(node);
                if (m_autoExpand)
                    m_tree.ExpandAll();
            }
            finally
            {
                m_tree.EndUpdate();
            }
            if (selected.HasValue)
            {
                // Only loaded nodes are searched; unless auto-expand loaded more, a rebuild holds
                // just the top level, so only a top-level node can be reselected.
                NavigatorTreeNode found = FindNode(m_tree.Nodes, n => n.Key == selected.Value);
                if (found != null)
                    SelectNode(found);
            }
        }

        /// <summary>Reloads the children of the current node's parent (the top level when it has none).</summary>
        public void RebuildCurrentLevel()
        {
            // Null both when nothing is selected and when the selected node is at the top level;
            // either way the whole tree is rebuilt.
            NavigatorTreeNode parent = CurrentNode?.Parent as NavigatorTreeNode;
            if (parent == null)
            {
                BuildTree(true);
                return;
            }
            parent.Nodes.Clear();
            // Clearing Tag is required, since FillChildren skips any node whose Tag is set.
            parent.Tag = null;
            FillChildren(parent);
            // Expanding raises BeforeExpand, but FillChildren has just set Tag again, so the
            // children are not loaded twice.
            parent.Expand();
        }

        /// <summary>Rebuilds the tree and keeps the selection.</summary>
        public void RefreshTree()
        {
            BuildTree(true);
        }

        public void SelectNode(NavigatorTreeNode node)
        {
            m_tree.SelectedNode = node;
            node?.EnsureVisible();
        }

        private void OnToolStripItemClicked(ToolStripItem item)
        {
            if (item == m_findFirst || item == m_findNext)
            {
                string text = m_findText.Text;
                if (!string.IsNullOrEmpty(text))
                {
                    List<NavigatorTreeNode> all = new List<NavigatorTreeNode>();
                    Collect(m_tree.Nodes, all);
                    // With five loaded nodes and the last match at index 2, Next searches from
                    // index 3. A lost node gives IndexOf -1, so the search starts again at 0.
                    int start = item == m_findNext && m_lastFound != null ? all.IndexOf(m_lastFound) + 1 : 0;
                    // When nothing further matches, m_lastFound becomes null, so the next "Next"
                    // restarts from the top; unexpanded levels are not searched.
                    m_lastFound = all.Skip(start).FirstOrDefault(n => n.Text.IndexOf(text, StringComparison.CurrentCultureIgnoreCase) >= 0);
                    if (m_lastFound != null)
                        SelectNode(m_lastFound);
                }
            }
            // Every click, find buttons included, is also passed on to the host after the local
            // handling.
            ToolStripItemClicked?.Invoke(this, new NavigatorTreeCmdArgs(item));
        }

        private void OnNodeSelected(NavigatorTreeNode node)
        {
            if (node == null)
                return;
            NavigatorTreeEventArgs args = new NavigatorTreeEventArgs(node);
            // A data row whose key did not parse still carries its DataItem, so it raises
            // DataNodeSelected, not ParagraphNodeSelected.
            if (node.DataItem is NavigatorParagraph || (node.DataItem == null && node.Key == Guid.Empty))
                ParagraphNodeSelected?.Invoke(this, args);
            else
                DataNodeSelected?.Invoke(this, args);
        }

        /// <summary>Loads the next level below a node the first time it is expanded.</summary>
        private void FillChildren(NavigatorTreeNode node)
        {
            // A set Tag marks a node whose children were already loaded; placeholder children are
            // plain TreeNodes, so "as" makes them null here.
            if (node == null || node.Tag != null || Levels == null)
                return;
            NavigatorTreeDataSource level = Levels.ElementAtOrDefault(node.Level);
            // A node on level 1 whose level has NextLevel -1 loads level 2; a paragraph uses only
            // its own NextLevel.
            int next = node.DataItem is NavigatorParagraph paragraph ? paragraph.NextLevel
                : level == null ? -1 : (level.NextLevel >= 0 ? level.NextLevel : node.Level + 1);
            // Tag is set before loading, so a load that fails is not retried on the next expand;
            // only RebuildCurrentLevel clears it.
            node.Tag = next;
            // Removes the placeholder child added by LoadLevel.
            node.Nodes.Clear();
            // A next level that is out of range or null leaves the node with no children.
            if (next < 0 || next >= Levels.Length || Levels[next] == null)
                return;
            foreach (NavigatorTreeNode child in LoadLevel(Levels[next], node))
                node.Nodes.Add(child);
        }

        private List<NavigatorTreeNode> LoadLevel(NavigatorTreeDataSource level, NavigatorTreeNode parent)
        {
            List<NavigatorTreeNode> nodes = new List<NavigatorTreeNode>();
            // An invisible level yields no nodes, so a parent with a placeholder for it opens
            // empty.
            if (!level.Visible)
                return nodes;
            if (level.Paragraphs != null)
            {
                foreach (NavigatorParagraph paragraph in level.Paragraphs.Where(p => p != null && p.Visible))
                {
                    var node = new NavigatorTreeNode(paragraph.Name, paragraph.IconName, Guid.Empty) { DataItem = paragraph, DataOrigin = level.DataOrigin ?? level.Name, Level = level.Level };
                    // The placeholder is added only when the paragraph's target level exists, as
                    // FillChildren requires.
                    if (paragraph.NextLevel >= 0 && paragraph.NextLevel < Levels.Length && Levels[paragraph.NextLevel] != null)
                        node.Nodes.Add(new TreeNode());
                    nodes.Add(node);
                }
                return nodes;
            }
            // If reading fails, NodeError reports it with the parent node, and the nodes built
            // before the failure are still returned.
            try
            {
                foreach (object item in ReadItems(level, parent))
                {
                    object key = Field(item, level.KeyFieldName);
                    string text = Field(item, level.TextFieldName)?.ToString() ?? "";
                    string type = Field(item, level.IconFieldName)?.ToString();
                    // Guid keys are used as they are; other keys are parsed from their string
                    // form, and failure gives Guid.Empty.
                    NavigatorTreeNode node = new NavigatorTreeNode(text, type, key is Guid guid ? guid : (Guid.TryParse(key?.ToString(), out guid) ? guid : Guid.Empty))
                    {
                        DataItem = item,
                        DataOrigin = level.DataOrigin ?? level.Name,
                        Level = level.Level,
                    };
                    if (level.Font != null)
                        node.Font = level.Font;
                    if (type != null && level.ColorList != null && level.ColorList.TryGetValue(type, out Color color))
                        node.ForeColor = color;
                    // The image key is set only when the level's own ImageList holds it; the tree
                    // draws from the list chosen in AfterPreset.
                    if (type != null && level.ImageList != null && level.ImageList.Images.ContainsKey(type))
                        node.ImageKey = node.SelectedImageKey = type;
                    // Same rule as FillChildren uses for data nodes, so a placeholder is added
                    // only where FillChildren will find a level.
                    int next = level.NextLevel >= 0 ? level.NextLevel : level.Level + 1;
                    if (Levels != null && next < Levels.Length && Levels[next] != null)
                        node.Nodes.Add(new TreeNode());
                    nodes.Add(node);
                }
            }
            catch (Exception ex)
            {
                NodeError?.Invoke(this, new NavigatorTreeEventArgs(parent, ex));
            }
            return nodes;
        }

        private IEnumerable ReadItems(NavigatorTreeDataSource level, NavigatorTreeNode parent)
        {
            // The parent's key (a GUID, as the source methods read it) or a paragraph's name narrows
            // the level's own criteria.
            List<string> criteria = new List<string>();
            // The parentheses keep an OR inside the level criteria from binding to the ANDs added
            // below.
            if (!string.IsNullOrEmpty(level.Criteria))
                criteria.Add("(" + level.Criteria + ")");
            if (parent?.DataItem is NavigatorParagraph paragraph)
            {
                if (!string.IsNullOrEmpty(level.ParagraphFieldName))
                    criteria.Add("(T0." + level.ParagraphFieldName + " = '" + paragraph.Name.Replace("'", "''") + "')");
            }
            else if (parent != null && !string.IsNullOrEmpty(level.ParentKeyField))
                criteria.Add("(T0." + level.ParentKeyField + " = GUID '" + parent.Key + "')");
            object source = level.DataSourceType == WCSchemaType.SourceObject ? SourceObject : DatabaseOf(level.DataSourceType);
            // A level with TableName ITEM and no MethodName calls ITEMS.
            string methodName = level.MethodName ?? (level.TableName == null ? null : level.TableName + "S");
            // A missing source or method name returns no rows instead of raising an error.
            if (source == null || methodName == null)
                return new object[0];
            // The parameter types must match exactly; otherwise the exception below is caught in
            // LoadLevel and raised as NodeError.
            MethodInfo method = source.GetType().GetMethod(methodName, new[] { typeof(string), typeof(string), typeof(int), typeof(int) });
            if (method == null)
                throw new MissingMethodException(source.GetType().Name, methodName);
            // Database query methods get the order field with the "T0." alias; SourceObject
            // methods get it as written.
            string order = string.IsNullOrEmpty(level.OrderFieldName) || level.DataSourceType == WCSchemaType.SourceObject ? level.OrderFieldName : "T0." + level.OrderFieldName;
            // With no criteria, Join gives an empty string; a null result counts as no rows.
            return (IEnumerable)method.Invoke(source, new object[] { string.Join(" AND ", criteria), order, 0, 0 }) ?? new object[0];
        }

        private Database.Database DatabaseOf(WCSchemaType schema)
        {
            switch (schema)
            {
                case WCSchemaType.WCUSER: return UserDatabase;
                case WCSchemaType.WCMETA: return MetaDatabase;
                case WCSchemaType.WCCAT: return CatalogDatabase;
                default: return SystemDatabase;
            }
        }

        private static object Field(object item, string name)
        {
            if (item == null || string.IsNullOrEmpty(name))
                return null;
            // A missing column or a DBNull value both give null.
            if (item is DataRow row)
                return row.Table.Columns.Contains(name) && row[name] != DBNull.Value ? row[name] : null;
            // Other items are read through a public property of that name; a missing property
            // gives null.
            return item.GetType().GetProperty(name)?.GetValue(item, null);
        }

        private static void Collect(TreeNodeCollection nodes, List<NavigatorTreeNode> all)
        {
            // Collects depth first, each parent before its children, so the search follows the
            // on-screen order; plain placeholder nodes are skipped.
            foreach (TreeNode node in nodes)
            {
                if (node is NavigatorTreeNode navigatorNode)
                    all.Add(navigatorNode);
                Collect(node.Nodes, all);
            }
        }

        private static NavigatorTreeNode FindNode(TreeNodeCollection nodes, Func<NavigatorTreeNode, bool> match)
        {
            List<NavigatorTreeNode> all = new List<NavigatorTreeNode>();
            Collect(nodes, all);
            return all.FirstOrDefault(match);
        }
    }
}
