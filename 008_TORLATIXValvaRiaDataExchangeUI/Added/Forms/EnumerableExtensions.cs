using System;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.UI.Forms
{
    /// <summary>ForEach for the wizard's list of a file's invalid characters (Wizard.3).</summary>
    internal static class EnumerableExtensions
    {
        public static void ForEach<T>(this IEnumerable<T> items, Action<T> action)
        {
            foreach (var item in items)
                action(item);
        }
    }
}
