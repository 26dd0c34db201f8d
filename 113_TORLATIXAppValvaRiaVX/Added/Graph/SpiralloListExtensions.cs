using System.Collections.Generic;

namespace TORLATIX.App.ValvaRia.VX.UI.Spirallo
{
    internal static class SpiralloListExtensions
    {
        /// <summary>
        /// Adds the items one by one, so a bound list reports each addition (the Spirallo scan
        /// view fills its measurement list this way).
        /// </summary>
        public static void AddRange<T>(this ICollection<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
                list.Add(item);
        }
    }
}
