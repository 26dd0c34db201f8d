using System;
using System.Collections.Generic;

namespace ValvaRia.SystemInfo
{
    internal static partial class EnumerableExtensions
    {
        /// <summary>Runs the action on every item in order.</summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (T item in items)
                action(item);
        }
    }
}
