using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item in order (the template store of XmlTemplates adds and
        /// deletes rows this way).
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// Splits the items into consecutive lists of at most partSize items (the invert levels
        /// calculator works through its ids in batches this way).
        /// </summary>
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
