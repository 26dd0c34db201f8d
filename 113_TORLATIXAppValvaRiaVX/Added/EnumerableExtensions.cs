using System;
using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX
{
    /// <summary>
    /// The ForEach of the program's windows on any sequence (List has its own).
    /// </summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
