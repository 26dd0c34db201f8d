using System;
using System.Collections.Generic;

namespace TORLATIX.Core
{
    /// <summary>
    /// AddRange for the binding lists the shape mapping fills, and ForEach for the wizard's list of
    /// a file's invalid characters (Wizard.3), where their files call them with TORLATIX.Core imported.
    /// </summary>
    internal static class CollectionExtensions
    {
        public static void AddRange<T>(this ICollection<T> collection, IEnumerable<T> items)
        {
            foreach (var item in items)
                collection.Add(item);
        }

        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
