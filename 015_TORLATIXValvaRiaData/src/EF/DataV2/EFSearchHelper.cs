/*
 * Filters entity objects down to those where any listed field's text contains the search text,
 * ignoring case, and returns their distinct, non-empty Guid ids as a materialized list.
 */
using TORLATIX.ValvaRia.Data.EF;
using System;
using System.Collections.Generic;
using System.Data.Entity.Core.Objects.DataClasses;
using System.Linq;

namespace TORLATIX.ValvaRia.Data.EF.DataV2
{
    internal class EFSearchHelper
    {
        internal static IEnumerable<Guid> Find<TEF>(IEnumerable<TEF> items, string searchText, IEnumerable<string> searchFields)
            where TEF : class
        {
            // A null or empty argument, or search text made only of whitespace, yields an empty
            // result without scanning the items.
            if (items == null || string.IsNullOrWhiteSpace(searchText) || searchFields == null || !searchFields.Any())
                return Enumerable.Empty<Guid>();

            // Every item must be an EntityObject, or the cast throws, because Contains reads
            // fields through GetValue on that type.
            return items.Cast<EntityObject>().Where(item => Contains(item, searchText, searchFields))
                            .Select(item => item.GetId())
                            .Where(guid => guid != Guid.Empty)
                            .Distinct()
                            .ToList();
        }

        private static bool Contains<TEF>(TEF item, string searchText, IEnumerable<string> searchFields)
            where TEF : EntityObject
        {
            // An item matches if any one field matches. A null field value makes the comparison
            // false. For example, "ab" matches "xABy" under OrdinalIgnoreCase.
            return searchFields.Any(searchField => item.GetValue(searchField)?.ToString().IndexOf(searchText, StringComparison.OrdinalIgnoreCase) >= 0);
        }
    }
}
