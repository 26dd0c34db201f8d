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

        /// <summary>Runs the action on each item in order.</summary>
        public static void Each<T>(this IEnumerable<T> items, Action<T> action)
        {
            ForEach(items, action);
        }
    }
}
