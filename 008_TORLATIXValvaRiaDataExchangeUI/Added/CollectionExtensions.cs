using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>
    /// AddRange for the binding lists the shape mapping fills, where its files call it with
    /// TORLATIX.Core imported.
    /// </summary>
    internal static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }
    }
}
