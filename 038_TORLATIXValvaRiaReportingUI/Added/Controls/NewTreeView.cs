using System.Collections.Generic;
using System.Windows.Forms;
using TORLATIX.ValvaRia.Reporting.Base;

namespace TORLATIX.ValvaRia.Reporting.UI.Controls
{
    /// <summary>
    /// The report center's report trees (the reports to print, the analyst and the rehabilitation
    /// reports, the report settings): a TreeView whose nodes carry the report they stand for
    /// (ReportTypeTag) in their Tag, found by it.
    /// </summary>
    public class NewTreeView : TreeView
    {
        /// <summary>The node of the report, or null when the tree does not offer it.</summary>
        public TreeNode this[ReportTypeTag tag]
        {
            get
            {
                foreach (var node in AllNodes())
                    if (node.Tag is ReportTypeTag t && t == tag) return node;
                return null;
            }
        }

        /// <summary>Every node of the tree, parents before their children.</summary>
        public IEnumerable<TreeNode> AllNodes()
        {
            var stack = new Stack<TreeNode>();
            for (int i = Nodes.Count - 1; i >= 0; i--) stack.Push(Nodes[i]);
            while (stack.Count > 0)
            {
                var node = stack.Pop();
                yield return node;
                for (int i = node.Nodes.Count - 1; i >= 0; i--) stack.Push(node.Nodes[i]);
            }
        }
    }
}
