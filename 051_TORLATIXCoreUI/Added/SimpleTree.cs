/*
 * Keeps a tree of text nodes and shows it in a WinForms TreeView. A node collection sets the
 * parent links of each node put into it, then reports every insert, replace, remove or clear up
 * through the parent chain to the TreeModel. The model's Changed event names the node whose
 * children changed, or null for the top level. SimpleTree marks that node, or the top level, as
 * dirty and rebuilds the affected TreeNodes either at once or once when the outermost EndUpdate
 * runs. A map from model nodes to shown TreeNodes lets a partial rebuild and the SelectedNode
 * setter find the right row, and with LoadOnDemand an empty placeholder child makes a childless
 * node expandable until Expanding adds its children.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;
using TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls;

namespace TORLATIX.Core.UI.TREEVIEW.Tree
{
    /// <summary>
    /// The children of a SimpleNode, or the top nodes of a TreeModel (their parent is null): adding sets the child's parent,
    /// every change is reported up to the model.
    /// </summary>
    public class SimpleNodeCollection : Collection<SimpleNode>
    {
        /// <summary>
        /// The node whose children these are; null for a TreeModel's top nodes.
        /// </summary>
        private readonly SimpleNode _owner;
        /// <summary>
        /// Set only for the top collection, so only top nodes get a TopModel; a change deeper down
        /// reaches the model by walking Parent links.
        /// </summary>
        private readonly TreeModel _model;

        internal SimpleNodeCollection(SimpleNode owner, TreeModel model)
        {
            _owner = owner;
            _model = model;
        }

        private void Attach(SimpleNode item)
        {
            item.Parent = _owner;
            item.TopModel = _model;
        }

        /// <summary>
        /// A node's collection reports its owner, which climbs to the top node; the top collection
        /// reports null, which SimpleTree turns into a full rebuild.
        /// </summary>
        private void Report()
        {
            if (_owner != null)
                _owner.OnChanged(_owner);
            else
                _model.OnChanged(null);
        }

        /// <summary>
        /// The links are set, then the item is stored, then the change is reported, so a rebuild
        /// triggered by the report already finds the item in place.
        /// </summary>
        protected override void InsertItem(int index, SimpleNode item)
        {
            Attach(item);
            base.InsertItem(index, item);
            Report();
        }

        protected override void SetItem(int index, SimpleNode item)
        {
            Attach(item);
            base.SetItem(index, item);
            Report();
        }

        protected override void RemoveItem(int index)
        {
            // The links are cleared while this[index] is still the removed item; after
            // base.RemoveItem that index holds the next one.
            this[index].Parent = null;
            this[index].TopModel = null;
            base.RemoveItem(index);
            Report();
        }

        protected override void ClearItems()
        {
            // Every item is detached first, and the whole clear is reported once rather than once
            // per item.
            foreach (var item in this)
            {
                item.Parent = null;
                item.TopModel = null;
            }
            base.ClearItems();
            Report();
        }
    }

    /// <summary>
    /// A node of a TreeModel: a text, its children and its parent (null at the top).
    /// </summary>
    public class SimpleNode
    {
        public SimpleNode(string text)
        {
            Text = text;
            Nodes = new SimpleNodeCollection(this, null);
        }

        public virtual string Text { get; set; }

        /// <summary>
        /// SimpleTree.Fill gives a node that is no leaf and has no children a load-on-demand
        /// placeholder.
        /// </summary>
        public virtual bool IsLeaf => false;

        public object Tag { get; set; }

        public SimpleNode Parent { get; internal set; }

        internal TreeModel TopModel { get; set; }

        public SimpleNodeCollection Nodes { get; }

        /// <summary>
        /// Position among the parent's children; -1 for a node without parent.
        /// </summary>
        public int Index => Parent != null ? Parent.Nodes.IndexOf(this) : TopModel != null ? TopModel.Nodes.IndexOf(this) : -1;

        /// <summary>
        /// A change of the children of <paramref name="node"/> goes up to the top node, which tells its TreeModel.
        /// </summary>
        internal void OnChanged(SimpleNode node)
        {
            // Example: top node A holds B, and B.Nodes changes, giving B.OnChanged(B), then
            // A.OnChanged(B), then the model's OnChanged(B), so SimpleTree marks B dirty. If the
            // top node is in no model, the report stops here.
            if (Parent != null)
                Parent.OnChanged(node);
            else
                TopModel?.OnChanged(node);
        }
    }

    /// <summary>
    /// The nodes a SimpleTree shows; its top nodes have no parent.
    /// </summary>
    public class TreeModel
    {
        internal event Action<SimpleNode> Changed;

        public TreeModel()
        {
            Nodes = new SimpleNodeCollection(null, this);
        }

        public SimpleNodeCollection Nodes { get; }

        /// <summary>
        /// The children of <paramref name="parent"/> changed; null: the top nodes.
        /// </summary>
        internal void OnChanged(SimpleNode parent)
        {
            // With no subscriber the change goes nowhere.
            Changed?.Invoke(parent);
        }
    }

    public class TreeColumn
    {
        public string Header { get; set; }
        public int Width { get; set; } = 100;
        public System.Windows.Forms.SortOrder SortOrder { get; set; }
        public string TooltipText { get; set; }
    }

    public enum TreeSelectionMode
    {
        Single,
        Multi,
        MultiSameParent,
    }

    /// <summary>
    /// A row of a SimpleTree; Tag is the model's SimpleNode.
    /// </summary>
    public class SimpleTreeItem
    {
        internal SimpleTreeItem(SimpleNode node)
        {
            Tag = node;
        }

        public SimpleNode Tag { get; }
    }

    public class SimpleTreeEventArgs : EventArgs
    {
        public SimpleTreeEventArgs(SimpleTreeItem node)
        {
            Node = node;
        }

        public SimpleTreeItem Node { get; }
    }

    /// <summary>
    /// Tree view over a TreeModel. Changes of the model show at once, or at EndUpdate after BeginUpdate; with LoadOnDemand a
    /// node that is no leaf and has no children yet can be expanded, and Expanding lets the owner add them.
    /// </summary>
    public class SimpleTree : UserControl
    {
        /// <summary>
        /// HideSelection false keeps the selected row highlighted after the control loses focus.
        /// </summary>
        private readonly TreeView _view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        /// <summary>
        /// Filled by Fill and emptied on a full rebuild.
        /// </summary>
        private readonly Dictionary<SimpleNode, TreeNode> _shown = new Dictionary<SimpleNode, TreeNode>();
        /// <summary>
        /// A set, so many changes to one node during an update rebuild it only once.
        /// </summary>
        private readonly HashSet<SimpleNode> _dirty = new HashSet<SimpleNode>();
        private TreeModel _model;
        /// <summary>
        /// BeginUpdate nesting depth; 0 means changes are shown at once.
        /// </summary>
        private int _updating;
        /// <summary>
        /// Set when the top level changed; Sync then rebuilds everything.
        /// </summary>
        private bool _dirtyRoot;

        public SimpleTree()
        {
            Controls.Add(_view);
            // Raised on every expand, not only the first. Children a handler adds outside an
            // update are synced before the node opens, replacing the placeholder.
            _view.BeforeExpand += (s, e) =>
            {
                if (e.Node.Tag is SimpleNode node)
                    Expanding?.Invoke(this, new SimpleTreeEventArgs(new SimpleTreeItem(node)));
            };
            _view.AfterSelect += (s, e) => SelectionChanged?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler SelectionChanged;
        public event EventHandler<SimpleTreeEventArgs> Expanding;

        public Collection<TreeColumn> Columns { get; } = new Collection<TreeColumn>();
        public Collection<NodeControl> NodeControls { get; } = new Collection<NodeControl>();
        public object DefaultToolTipProvider { get; set; }
        public Color DragDropMarkColor { get; set; }
        public bool LoadOnDemand { get; set; }
        public TreeSelectionMode SelectionMode { get; set; }
        public bool UseColumns { get; set; }
        public int RowHeight { get { return _view.ItemHeight; } set { _view.ItemHeight = value; } }
        public int Indent { get { return _view.Indent; } set { _view.Indent = value; } }
        public bool FullRowSelect { get { return _view.FullRowSelect; } set { _view.FullRowSelect = value; } }
        public bool ShowLines { get { return _view.ShowLines; } set { _view.ShowLines = value; } }
        public Color LineColor { get { return _view.LineColor; } set { _view.LineColor = value; } }

        public TreeModel Model
        {
            get { return _model; }
            set
            {
                if (_model != null)
                    _model.Changed -= ModelChanged;
                _model = value;
                if (_model != null)
                    _model.Changed += ModelChanged;
                // A new model, or null, counts as a top-level change, so the old model's rows are
                // cleared.
                ModelChanged(null);
            }
        }

        public SimpleTreeItem SelectedNode
        {
            // Each read makes a new wrapper, so compare the Tag, not the wrappers.
            get { return _view.SelectedNode?.Tag is SimpleNode node ? new SimpleTreeItem(node) : null; }
            // A node that has no shown row, or null, clears the selection.
            set { _view.SelectedNode = value != null && _shown.TryGetValue(value.Tag, out var shown) ? shown : null; }
        }

        public void BeginUpdate()
        {
            _updating++;
        }

        public void EndUpdate()
        {
            // An EndUpdate without a matching BeginUpdate is ignored. For example, Begin, Begin,
            // End leaves 1 and does not sync; the next End reaches 0 and calls Sync.
            if (_updating > 0 && --_updating == 0)
                Sync();
        }

        public void ExpandAll()
        {
            // Sync runs here even inside an update, so pending changes are on screen before the
            // expand.
            Sync();
            _view.ExpandAll();
        }

        private void ModelChanged(SimpleNode parent)
        {
            if (parent == null)
                _dirtyRoot = true;
            else
                _dirty.Add(parent);
            if (_updating == 0)
                Sync();
        }

        private void Sync()
        {
            // Suspends the TreeView's redraw until the matching EndUpdate below.
            _view.BeginUpdate();
            // A full rebuild covers every dirty parent, so the set is not walked.
            if (_dirtyRoot)
            {
                _shown.Clear();
                _view.Nodes.Clear();
                if (_model != null)
                    Fill(_view.Nodes, _model.Nodes);
            }
            else
            {
                foreach (var parent in _dirty)
                {
                    // A dirty parent that has no row in the map is skipped.
                    if (_shown.TryGetValue(parent, out var shown))
                    {
                        // Replaces the old child rows, load-on-demand placeholder included.
                        shown.Nodes.Clear();
                        Fill(shown.Nodes, parent.Nodes);
                    }
                }
            }
            // Both marks are cleared only after the rebuild, whichever branch ran.
            _dirtyRoot = false;
            _dirty.Clear();
            _view.EndUpdate();
        }

        private void Fill(TreeNodeCollection target, IEnumerable<SimpleNode> nodes)
        {
            foreach (var node in nodes)
            {
                var shown = target.Add(node.Text);
                shown.Tag = node;
                // Overwrites any earlier entry for the same node.
                _shown[node] = shown;
                Fill(shown.Nodes, node.Nodes);
                // Checked after the recursion, so the placeholder appears only when the model node
                // really has no children. It carries no Tag, so BeforeExpand ignores it, and while
                // it is selected SelectedNode returns null.
                if (LoadOnDemand && !node.IsLeaf && node.Nodes.Count == 0)
                    shown.Nodes.Add(string.Empty);
            }
        }
    }
}

namespace TORLATIX.Core.UI.TREEVIEW.Tree.NodeControls
{
    /// <summary>
    /// What a SimpleTree shows of a node, read from the node's property DataPropertyName.
    /// </summary>
    public abstract class NodeControl
    {
        public string DataPropertyName { get; set; }
    }

    public class NodeTextBox : NodeControl
    {
        public bool IncrementalSearchEnabled { get; set; }
        public int LeftMargin { get; set; }
        public TreeColumn ParentColumn { get; set; }
    }

    public class NodeStateIcon : NodeControl
    {
    }
}
