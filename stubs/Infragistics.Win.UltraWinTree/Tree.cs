// Stand-in for Infragistics.Win.UltraWinTree (not served by any registry): a tree of nodes
// (key, text, tag, data key, child nodes, images) shown with a WinForms TreeView; selecting,
// activating and label edits raise the tree's After... events.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTree
{
    public enum UltraTreeDisplayStyle { Default, Standard, WindowsVista }

    public enum SelectType { Default, None, Single, SingleAutoDrag, Extended, ExtendedAutoDrag }

    public enum CellClickAction { Default, ActivateCell, EditCell, RowSelect, SelectNodeOnly }

    public enum ExpandAllType { Always, OnlyNodesWithChildren }

    public enum UltraTreeAction { None, ExpandNode, CollapseNode, FirstNode, LastNode, NextNode, PrevNode, EnterEditMode, ExitEditMode, SelectActiveNode, ToggleCheckbox, ClearSelection, FirstActive }

    public partial class Override
    {
        public Appearance NodeAppearance { get; set; } = new Appearance();
        public Appearance SelectedNodeAppearance { get; set; } = new Appearance();
        public Appearance ActiveNodeAppearance { get; set; } = new Appearance();
        /// <summary>
        /// Only NodeAppearance's fore and back colors reach the shown nodes (see Fill); the
        /// selected, active and hot-tracking appearances are kept but never drawn here, unlike in
        /// Infragistics.
        /// </summary>
        public Appearance HotTrackingNodeAppearance { get; set; } = new Appearance();
        /// <summary>
        /// These behavior settings are only stored in this stub and nothing here reads them,
        /// whereas Infragistics applies them to selection, clicks, label editing and clipboard
        /// actions.
        /// </summary>
        public SelectType SelectionType { get; set; }
        public CellClickAction CellClickAction { get; set; }
        public DefaultableBoolean LabelEdit { get; set; }
        public DefaultableBoolean ShowExpansionIndicator { get; set; }
        public DefaultableBoolean AllowCopy { get; set; }
        public DefaultableBoolean AllowCut { get; set; }
        public DefaultableBoolean AllowPaste { get; set; }
        public DefaultableBoolean AllowDelete { get; set; }
    }

    public partial class UltraTreeNode : Infragistics.Shared.KeyedSubObjectBase
    {
        private string _text;
        private bool _expanded;
        private bool _enabled = true;

        public UltraTreeNode() { Nodes = new TreeNodesCollection(this, null); }

        public UltraTreeNode(string key) : this() { Key = key; }

        public UltraTreeNode(string key, string text) : this(key) { _text = text; }

        internal TreeNode View { get; set; }

        public UltraTree Control => Parent?.Control ?? OwnerTree;

        internal UltraTree OwnerTree { get; set; }

        public UltraTreeNode Parent { get; internal set; }

        public UltraTreeNode RootNode => Parent?.RootNode ?? this;

        public TreeNodesCollection Nodes { get; }

        public TreeNodesCollection ParentNodesCollection => Parent?.Nodes ?? OwnerTree?.Nodes;

        public string Text { get => _text ?? Key ?? string.Empty; set { _text = value; if (View != null) View.Text = value; } }

        public object DataKey { get; set; }

        public Override Override { get; set; } = new Override();

        public List<object> LeftImages { get; } = new List<object>();

        public List<object> RightImages { get; } = new List<object>();

        public bool Enabled { get => _enabled; set { _enabled = value; if (View != null) View.ForeColor = value ? Color.Empty : SystemColors.GrayText; } }

        public bool EnabledResolved => Enabled && (Parent?.EnabledResolved ?? true);

        public bool Visible { get; set; } = true;

        public bool Expanded
        {
            get => View?.IsExpanded ?? _expanded;
            set { _expanded = value; if (View != null) { if (value) View.Expand(); else View.Collapse(); } }
        }

        public bool Selected
        {
            get => Control != null && Control.SelectedNodes.Contains(this);
            set { if (Control != null) Control.SetSelected(this, value, Control.SelectionBehavior == SelectionBehavior.Multiple); }
        }

        public bool IsActive => Control?.ActiveNode == this;

        public int Index => ParentNodesCollection?.IndexOf(this) ?? -1;

        public int Level => Parent == null ? 0 : Parent.Level + 1;

        public bool HasNodes => Nodes.Count > 0;

        public void Remove() => ParentNodesCollection?.Remove(this);

        public void BeginEdit() => View?.BeginEdit();

        public void ExpandAll() { Expanded = true; foreach (var n in Nodes) n.ExpandAll(); }

        /// <summary>Moves the node before or after another node, under that node's parent.</summary>
        public void Reposition(UltraTreeNode node, NodePosition position)
        {
            Remove();
            var target = position == NodePosition.First || position == NodePosition.Last || position == NodePosition.Child ? node.Nodes : node.ParentNodesCollection;
            int index = position == NodePosition.Previous ? node.Index : position == NodePosition.Next ? node.Index + 1
                : position == NodePosition.First ? 0 : target.Count;
            target.Insert(index, this);
        }

        public void Reposition(TreeNodesCollection nodes) => Reposition(nodes, nodes.Count);

        public void Reposition(TreeNodesCollection nodes, int index)
        {
            Remove();
            nodes.Insert(Math.Min(index, nodes.Count), this);
        }

        public override string ToString() => Text;
    }

    public enum NodePosition { First, Last, Next, Previous, Child }

    public partial class TreeNodesCollection : Infragistics.Shared.KeyedSubObjectsCollectionBase, IEnumerable<UltraTreeNode>
    {
        private readonly UltraTreeNode _parent;
        private readonly UltraTree _tree;

        internal TreeNodesCollection(UltraTreeNode parent, UltraTree tree) { _parent = parent; _tree = tree; }

        internal UltraTree Tree => _tree ?? _parent?.Control;

        protected override void OnChanged() => Tree?.RefreshView();

        public UltraTreeNode this[int index] => (UltraTreeNode)GetItem(index);

        public UltraTreeNode this[string key] => (UltraTreeNode)GetItem(key);

        public UltraTreeNode Add(UltraTreeNode node) { Insert(InnerList.Count, node); return node; }

        public UltraTreeNode Add() => Add(new UltraTreeNode());

        public UltraTreeNode Add(string key) => Add(new UltraTreeNode(key));

        public UltraTreeNode Add(string key, string text) => Add(new UltraTreeNode(key, text));

        public void AddRange(UltraTreeNode[] nodes)
        {
            foreach (var n in nodes) { Attach(n); InnerList.Add(n); }
            OnChanged();
        }

        public void Insert(int index, UltraTreeNode node)
        {
            Attach(node);
            InternalInsert(index, node);
        }

        public UltraTreeNode Insert(int index, string key, string text)
        {
            var node = new UltraTreeNode(key, text);
            Insert(index, node);
            return node;
        }

        private void Attach(UltraTreeNode node)
        {
            node.Parent = _parent;
            node.OwnerTree = _tree;
        }

        public void Remove(UltraTreeNode node) => InternalRemove(node);

        public void Clear() => InternalClear();

        public new IEnumerator<UltraTreeNode> GetEnumerator() => InnerList.Cast<UltraTreeNode>().ToList().GetEnumerator();
    }

    public partial class SelectedNodesCollection : Infragistics.Shared.SubObjectsCollectionBase, IEnumerable<UltraTreeNode>
    {
        public UltraTreeNode this[int index] => (UltraTreeNode)GetItem(index);

        internal void Set(IEnumerable<UltraTreeNode> nodes)
        {
            InnerList.Clear();
            InnerList.AddRange(nodes);
        }

        public new IEnumerator<UltraTreeNode> GetEnumerator() => InnerList.Cast<UltraTreeNode>().ToList().GetEnumerator();
    }

    public partial class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(UltraTreeNode node) { TreeNode = node; }
        public UltraTreeNode TreeNode { get; }
    }
    public delegate void AfterNodeChangedEventHandler(object sender, NodeEventArgs e);

    public partial class SelectEventArgs : EventArgs
    {
        public SelectEventArgs(SelectedNodesCollection newSelections) { NewSelections = newSelections; }
        public SelectedNodesCollection NewSelections { get; }
    }
    public delegate void AfterNodeSelectEventHandler(object sender, SelectEventArgs e);

    public partial class UltraTree : UltraControlBase
    {
        private readonly TreeView _view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, BorderStyle = System.Windows.Forms.BorderStyle.None };
        private UltraTreeNode _active;
        private int _updating;
        private bool _syncing;

        public UltraTree()
        {
            Nodes = new TreeNodesCollection(null, this);
            Controls.Add(_view);
            _view.AfterSelect += (s, e) =>
            {
                if (_syncing) return;
                var node = e.Node?.Tag as UltraTreeNode;
                ActiveNode = node;
                SetSelected(node, true, SelectionBehavior == SelectionBehavior.Multiple && (ModifierKeys & Keys.Control) != 0);
            };
            _view.AfterLabelEdit += (s, e) =>
            {
                if (e.Label == null || !(e.Node.Tag is UltraTreeNode node)) return;
                node.Text = e.Label;
                AfterLabelEdit?.Invoke(this, new NodeEventArgs(node));
            };
            _view.AfterExpand += (s, e) => { if (!_syncing && e.Node.Tag is UltraTreeNode n) AfterExpand?.Invoke(this, new NodeEventArgs(n)); };
            _view.AfterCollapse += (s, e) => { if (!_syncing && e.Node.Tag is UltraTreeNode n) AfterCollapse?.Invoke(this, new NodeEventArgs(n)); };
            _view.KeyDown += (s, e) => OnKeyDown(e);
            _view.MouseDown += (s, e) => OnMouseDown(e);
            _view.MouseUp += (s, e) => OnMouseUp(e);
            _view.MouseMove += (s, e) => OnMouseMove(e);
            _view.MouseClick += (s, e) => OnMouseClick(e);
            _view.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            _view.DragOver += (s, e) => OnDragOver(e);
            _view.DragDrop += (s, e) => OnDragDrop(e);
            _view.Enter += (s, e) => OnEnter(e);
            _view.Leave += (s, e) => OnLeave(e);
        }

        public event AfterNodeSelectEventHandler AfterSelect;
        public event AfterNodeChangedEventHandler AfterActivate;
        public event AfterNodeChangedEventHandler AfterLabelEdit;
        public event AfterNodeChangedEventHandler AfterExpand;
        public event AfterNodeChangedEventHandler AfterCollapse;

        public TreeNodesCollection Nodes { get; }

        public SelectedNodesCollection SelectedNodes { get; } = new SelectedNodesCollection();

        public Override Override { get; set; } = new Override();

        /// <summary>
        /// DisplayStyle and BorderStyle are kept but never applied to the drawing here, unlike in
        /// Infragistics.
        /// </summary>
        public UltraTreeDisplayStyle DisplayStyle { get; set; }

        public UIElementBorderStyle BorderStyle { get; set; }

        public bool HideSelection { get => _view.HideSelection; set => _view.HideSelection = value; }

        public override bool AllowDrop { get => base.AllowDrop; set { base.AllowDrop = value; _view.AllowDrop = value; } }

        public override ContextMenuStrip ContextMenuStrip { get => base.ContextMenuStrip; set { base.ContextMenuStrip = value; _view.ContextMenuStrip = value; } }

        public UltraTreeNode ActiveNode
        {
            get => _active;
            set
            {
                if (_active == value) return;
                _active = value;
                ShowActive();
                if (value != null) AfterActivate?.Invoke(this, new NodeEventArgs(value));
            }
        }

        public void BeginUpdate() { _updating++; _view.BeginUpdate(); }

        public void EndUpdate()
        {
            if (_updating == 0) return;
            _view.EndUpdate();
            if (--_updating == 0) RefreshView();
        }

        private IEnumerable<UltraTreeNode> AllNodes(TreeNodesCollection nodes) => nodes.SelectMany(n => new[] { n }.Concat(AllNodes(n.Nodes)));

        public UltraTreeNode GetNodeByKey(string key) => AllNodes(Nodes).FirstOrDefault(n => string.Equals(n.Key, key, StringComparison.OrdinalIgnoreCase));

        public UltraTreeNode GetNodeFromPoint(Point point) => _view.GetNodeAt(point)?.Tag as UltraTreeNode;

        public UltraTreeNode GetNodeFromPoint(int x, int y) => GetNodeFromPoint(new Point(x, y));

        /// <summary>
        /// Expands every node in one update of the view: Mono's view scrolls the window below each node it expands and
        /// waits for the X server's expose answer, which a window not shown yet may never get (the node wizard hung there).
        /// </summary>
        public void ExpandAll()
        {
            _view.BeginUpdate();
            try { foreach (var n in AllNodes(Nodes)) n.Expanded = true; }
            finally { _view.EndUpdate(); }
        }

        /// <summary>
        /// The type is ignored here and every node is expanded, childless ones included, whereas
        /// Infragistics with OnlyNodesWithChildren expands only nodes that have child nodes.
        /// </summary>
        public void ExpandAll(ExpandAllType type) => ExpandAll();

        public void CollapseAll() { foreach (var n in AllNodes(Nodes)) n.Expanded = false; }

        /// <summary>
        /// The shift and ctrl flags are ignored here, unlike Infragistics, where they stand for the
        /// modifier keys held while the action is performed.
        /// </summary>
        public bool PerformAction(UltraTreeAction action, bool shift, bool ctrl) => PerformAction(action);

        public bool PerformAction(UltraTreeAction action)
        {
            if (action == UltraTreeAction.ClearSelection) { foreach (var n in SelectedNodes.ToList()) SetSelected(n, false); return true; }
            if (action == UltraTreeAction.FirstActive)
            {
                // The first visible node becomes the active one.
                var first = Nodes.Cast<UltraTreeNode>().FirstOrDefault(n => n.Visible);
                if (first == null) return false;
                ActiveNode = first;
                return true;
            }
            if (_active == null) return false;
            switch (action)
            {
                case UltraTreeAction.ExpandNode: _active.Expanded = true; return true;
                case UltraTreeAction.CollapseNode: _active.Expanded = false; return true;
                case UltraTreeAction.EnterEditMode: _active.BeginEdit(); return true;
                case UltraTreeAction.SelectActiveNode: SetSelected(_active, true); return true;
                // Navigation actions (FirstNode, LastNode, NextNode, PrevNode), ExitEditMode and
                // ToggleCheckbox do nothing in this stub and give false, while Infragistics
                // carries them out.
                default: return false;
            }
        }

        /// <summary>Selects or unselects a node; a selected node replaces the selection unless added to it (a multiple selection).</summary>
        internal void SetSelected(UltraTreeNode node, bool selected, bool add = false)
        {
            var list = SelectedNodes.ToList();
            if (selected)
            {
                if (node == null || (list.Contains(node) && (add || list.Count == 1))) return;
                if (add) list.Add(node);
                else list = new List<UltraTreeNode> { node };
            }
            else if (!list.Remove(node)) return;
            SelectedNodes.Set(list);
            ShowActive();
            AfterSelect?.Invoke(this, new SelectEventArgs(SelectedNodes));
        }

        /// <summary>Builds the shown tree again from the nodes.</summary>
        internal void RefreshView()
        {
            if (_updating > 0) return;
            _syncing = true;
            try
            {
                _view.BeginUpdate();
                _view.Nodes.Clear();
                Fill(_view.Nodes, Nodes);
                _view.EndUpdate();
            }
            finally { _syncing = false; }
            ShowActive();
        }

        private static void Fill(TreeNodeCollection target, TreeNodesCollection nodes)
        {
            foreach (var node in nodes.Where(n => n.Visible))
            {
                var view = new TreeNode(node.Text) { Tag = node, Name = node.Key ?? string.Empty };
                node.View = view;
                if (!node.Enabled) view.ForeColor = SystemColors.GrayText;
                if (!node.Override.NodeAppearance.ForeColor.IsEmpty) view.ForeColor = node.Override.NodeAppearance.ForeColor;
                if (!node.Override.NodeAppearance.BackColor.IsEmpty) view.BackColor = node.Override.NodeAppearance.BackColor;
                target.Add(view);
                Fill(view.Nodes, node.Nodes);
                if (node.Expanded) view.Expand();
            }
        }

        private void ShowActive()
        {
            var node = SelectedNodes.Count > 0 ? SelectedNodes[0] : _active;
            if (node?.View == null || _view.SelectedNode == node.View) return;
            _syncing = true;
            try { _view.SelectedNode = node.View; }
            finally { _syncing = false; }
        }
    }
}

namespace Infragistics.Win.UltraWinTree.Rendering { internal static class NamespaceMarker { } }
