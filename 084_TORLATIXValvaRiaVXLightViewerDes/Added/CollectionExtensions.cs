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
    }
}
