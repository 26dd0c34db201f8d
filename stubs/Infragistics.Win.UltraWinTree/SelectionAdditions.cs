// Stand-in for Infragistics.Win.UltraWinTree (not served by any registry): a tree that keeps several selected nodes
// (a node selected in code, or clicked with Ctrl, is added to the selection), its data source (kept), a node's left images.
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectionBehavior { Single, Multiple }

    public partial class UltraTree
    {
        /// <summary>Whether several nodes may be selected at once.</summary>
        public SelectionBehavior SelectionBehavior { get; set; }
    }
}

namespace Infragistics.Win.UltraWinTree
{
    public partial class UltraTree
    {
        /// <summary>The data the tree is bound to (kept: the stand-in tree shows the nodes it is given).</summary>
        public object DataSource { get; set; }
    }

    public partial class SelectedNodesCollection
    {
        /// <summary>Unselects all nodes.</summary>
        public void Clear() => InnerList.Clear();
    }

    public partial class UltraTreeNode
    {
        public bool HasLeftImages => LeftImages.Count > 0;
    }
}
