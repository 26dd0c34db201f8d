using System;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>Sequence methods the net48 code calls that its framework lacks.</summary>
    public static class SequenceExtensions
    {
        /// <summary>The first item of each key, in order (keys compared by comparer, else by default).</summary>
        /// <remarks>The optional comparer also lets a caller that imports MoreLinq bind to MoreLinq's two-argument DistinctBy.</remarks>
        public static IEnumerable<T> DistinctBy<T, TKey>(this IEnumerable<T> items, Func<T, TKey> key, IEqualityComparer<TKey> comparer = null)
        {
            var seen = new HashSet<TKey>(comparer ?? EqualityComparer<TKey>.Default);
            foreach (var item in items)
                if (seen.Add(key(item)))
                    yield return item;
        }

        /// <summary>Splits the items into consecutive lists of at most partSize items.</summary>
        public static IEnumerable<List<T>> SplitIntoParts<T>(this IEnumerable<T> items, int partSize)
        {
            var part = new List<T>(partSize);
            foreach (var item in items)
            {
                part.Add(item);
                if (part.Count == partSize)
                {
                    yield return part;
                    part = new List<T>(partSize);
                }
            }
            if (part.Count > 0)
                yield return part;
        }
    }
}
