using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The ForEach of the program's windows on any sequence (List has its own), and DistinctBy.
    /// </summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>The first item of each key, in order.</summary>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key)
        {
            var seen = new HashSet<TKey>();
            foreach (var item in items)
                if (seen.Add(key(item)))
                    yield return item;
        }
    }
}
