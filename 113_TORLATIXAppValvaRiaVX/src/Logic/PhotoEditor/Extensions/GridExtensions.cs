/*
 * Finds parts of a photo editor layout grid. GetCanvas searches the whole element tree below the
 * grid through FindChildren. GetBackgroundImage and GetBorder look only at the grid's direct
 * children. FindChildren walks depth first using GetChildObjects, which uses the logical tree for
 * framework and content elements and the visual tree for anything else.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace TORLATIX.App.ValvaRia.VX.LOGIC.PhotoEditor.Extensions
{
    public static class GridExtensions
    {
        public static DrawingCanvas GetCanvas(this Grid grid)
        {
            // The search is lazy, so FirstOrDefault stops at the first canvas found in depth-first
            // order. It returns null if the grid contains no canvas.
            return grid.FindChildren<DrawingCanvas>().FirstOrDefault();
        }

        public static Image GetBackgroundImage(this Grid grid)
        {
            return grid.Children.OfType<Image>().FirstOrDefault();
        }

        public static Border GetBorder(this Grid grid)
        {
            return grid.Children.OfType<Border>().FirstOrDefault();
        }

        /// <summary>
        /// Yields a match before its own descendants and keeps descending into matches, so nested
        /// elements of type T are returned too. A null source yields nothing.
        /// </summary>
        public static IEnumerable<T> FindChildren<T>(this DependencyObject source) where T : DependencyObject
        {
            if (source != null)
            {
                var children = source.GetChildObjects();
                foreach (DependencyObject child in children)
                {
                    // Return the child if it matches.
                    if (child != null && child is T)
                        yield return (T)child;

                    // iterate recursive
                    foreach (T descendant in FindChildren<T>(child))
                    {
                        yield return descendant;
                    }
                }
            }
        }

        public static IEnumerable<DependencyObject> GetChildObjects(this DependencyObject parent)
        {
            if (parent == null) yield break;

            if (parent is ContentElement || parent is FrameworkElement)
            {
                // use the logical tree for content / framework elements
                foreach (object obj in LogicalTreeHelper.GetChildren(parent))
                {
                    // Logical children can include items that are not DependencyObjects, such as
                    // plain strings, and the as-cast skips them.
                    DependencyObject child = obj as DependencyObject;
                    if (child != null) yield return child;
                }
            }
            else
            {
                // use the visual tree per default
                int count = VisualTreeHelper.GetChildrenCount(parent);
                for (int i = 0; i < count; i++)
                {
                    yield return VisualTreeHelper.GetChild(parent, i);
                }
            }
        }
    }
}
