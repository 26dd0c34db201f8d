using System;
using System.Collections.Generic;

namespace ValvaRia.Measurement3D.VX
{
    internal static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item in order (the updater and the measurement database handler
        /// update and delete rows this way).
        /// </summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }

        /// <summary>
        /// Splits the items into consecutive lists of at most partSize items (the updater works
        /// through its section ids in batches this way).
        /// </summary>
        public static List<List<T>> SplitIntoParts<T>(this IEnumerable<T> items, int partSize)
        {
            var parts = new List<List<T>>();
            var part = new List<T>(partSize);
            foreach (var item in items)
            {
                part.Add(item);
                if (part.Count == partSize)
                {
                    parts.Add(part);
                    part = new List<T>(partSize);
                }
            }
            if (part.Count > 0)
                parts.Add(part);
            return parts;
        }
    }
}
