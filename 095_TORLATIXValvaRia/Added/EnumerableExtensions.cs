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
    }
}
