using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.WebIntegration
{
    internal static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item in order.</summary>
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

        /// <summary>Runs the action on each item in order.</summary>
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            ForEach(items, action);
        }
    }
}
