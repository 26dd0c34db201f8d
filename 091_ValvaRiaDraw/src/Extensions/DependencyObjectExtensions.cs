/*
 * Searches a WPF element tree for descendants of a given type. FindChildren walks the tree
 * depth-first and lazily. For each child from GetChildObjects, it yields the child if it matches
 * and then recurses into it, so matches nested inside matches are returned too. A null source
 * yields nothing.
 */
using System.Collections.Generic;

using System.Windows;
using System.Windows.Media;

namespace ValvaRia.Draw.Extensions
{
    public static class DependencyObjectExtensions
    {
        public static IEnumerable<T> FindChildren<T>(this DependencyObject source) where T : DependencyObject
        {
            if (source != null)
            {
                var childObjects = source.GetChildObjects();
                foreach (DependencyObject child in childObjects)
                {
                    if (child != null && child is T)
                    {
                        yield return (T)child;
                    }

                    foreach (T childOfChildren in FindChildren<T>(child))
                    {
                        yield return childOfChildren;
                    }
                }
            }
        }

        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent)
        {
            if (parent == null) yield break;

            // Content and framework elements are walked through the logical tree, so parts that
            // exist only in their visual tree, such as template content, are not reached.
            if (parent is ContentElement || parent is FrameworkElement)
            {
                //Use the Logical Tree for content / framework elements
                foreach (object obj in LogicalTreeHelper.GetChildren(parent))
                {
                    // Logical children can be plain objects such as string content; only
                    // dependency objects are passed on.
                    if (obj is DependencyObject)
                        yield return (DependencyObject)obj;
                }
            }
            else
            {
                //use the Visual Tree per default
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }
        }
    }
}
