using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>
    /// AddRange for the collections the exchange handlers fill (the standards' entity collections,
    /// the key sets), where their files call it with TORLATIX.Core imported.
    /// </summary>
    internal static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (T item in items)
            {
                collection.Add(item);
            }
        }
    }
}
