/*
 * Adds TreeNode helpers: a lazy walk over every descendant of a node, and a short-circuiting test
 * over a node collection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace TORLATIX.App.ValvaRia.VX.LOGIC
{
    public static class TreeNodeExtensions
    {
        public static IEnumerable<TreeNode> GetChildren(this TreeNode Parent)
        {
            // Direct children come first, then each child's descendants in turn: A with children B
            // (holding C) and D yields B, D, C. Evaluation is lazy, so enumeration shows the tree
            // as it is at that moment.
            return Parent.Nodes.Cast<TreeNode>().Concat(Parent.Nodes.Cast<TreeNode>().SelectMany(GetChildren));
        }
        /// <summary>
        /// Stops at the first node that matches; an empty collection gives false.
        /// </summary>
        public static Boolean Any(this TreeNodeCollection collection, Func<TreeNode, Boolean> action)
        {
            foreach (TreeNode node in collection)
            {
                if (action.Invoke(node) == true)
                    return true;
            }
            return false;
        }
    }
}
