using System;
using System.Collections.Generic;

namespace TORLATIX.Extensions
{
    /// <summary>
    /// The ForEach the resolver and the presenter call on sequences of rows and entities.
    /// </summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items) action(item);
        }
    }
}
