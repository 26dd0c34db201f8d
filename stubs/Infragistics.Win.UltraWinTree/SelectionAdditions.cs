// Stand-in for Infragistics.Win.UltraWinTree (not served by any registry): a tree that keeps several selected nodes
// (a node selected in code, or clicked with Ctrl, is added to the selection).
namespace Infragistics.Win.UltraWinTree
{
    public enum SelectionBehavior { Single, Multiple }

    public partial class UltraTree
    {
        /// <summary>Whether several nodes may be selected at once.</summary>
        public SelectionBehavior SelectionBehavior { get; set; }
    }
}
