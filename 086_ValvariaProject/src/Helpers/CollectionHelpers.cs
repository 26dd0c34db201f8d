using System.Collections.Generic;

namespace Valvaria.Project.Helpers
{
    public static class CollectionHelpers
    {
        /// <summary>
        /// Adds the items to the list in their order.
        /// </summary>
        public static void AddRange<T>(this IList<T> list, IEnumerable<T> items)
        {
            foreach (var item in items)
            {
                list.Add(item);
            }
        }
    }
}
