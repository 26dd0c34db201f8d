using System;
using System.Collections.Generic;
using System.Linq;

namespace TORLATIX.App.ValvaRia.MetaDB
{
    /// <summary>
    /// The sequence and value helpers the index, its editor and the projected data call.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>Runs the action on each item; the items are read first, so the action may delete them from their set.</summary>
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items.ToList()) action(item);
        }

        /// <summary>True for a Guid, or a string holding one.</summary>
        public static bool IsGuid(this object value)
        {
            return value is Guid || (value is string text && TORLATIX.Core.Core.IsGuid(text));
        }
    }
}
