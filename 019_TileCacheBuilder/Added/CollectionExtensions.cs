using System.Collections.Generic;

namespace TileCacheBuilder
{
    internal static class CollectionExtensions
    {
        /// <summary>
        /// Adds the items one by one, so a bound list reports each (the main window fills its layer list
        /// this way). ValvaRia.Draw has the same extension but builds on this assembly, not under it.
        /// </summary>
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items) collection.Add(item);
        }
    }
}
