using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Inclination.UI
{
    /// <summary>The ForEach of the point view's row selections (List has its own).</summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
