using System.Collections.Generic;

namespace TORLATIX.ValvaRia.VX.LightViewer.Desktop
{
    public static class CollectionExtensions
    {
        /// <summary>Adds the items in their order (e.g. the template's columns to a grid).</summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
                collection.Add(item);
        }

        /// <summary>The position of the first item that matches, or -1 (e.g. a bound column by name).</summary>
        public static int IndexOf<T>(this IEnumerable<T> items, System.Func<T, bool> predicate)
        {
            int index = 0;
            foreach (T item in items)
            {
                if (predicate(item))
                    return index;
                index++;
            }
            return -1;
        }
    }
}
