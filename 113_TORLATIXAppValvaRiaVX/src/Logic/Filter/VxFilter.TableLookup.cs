/*
 * Looks up filter tables and relations in FilterConfig. A relation is found by the child table of
 * a condition, and a table by its prefix. A table can also be found by name, by walking from the
 * first configured table up through its parent relations until a table with that name turns up.
 */
#region Using

using System;
using System.Linq;
using TORLATIX.App.ValvaRia.VX.Models;
using TORLATIX.ValvaRia.Database.Filter;

#endregion

namespace TORLATIX.App.ValvaRia.VX.LOGIC.Filter
{
    public partial class VxFilter : IVxFilter
    {
        private VXFilterRelation FindRelation(VxFilterCondition condition)
        {
            var source = FilterConfig;
            return source.VXRelations.FirstOrDefault(x => x.Child == condition.TableName);
        }

        private VXFilterTable FindTable(string prefix)
        {
            var source = FilterConfig;
            // SingleOrDefault throws if two tables have the same prefix, and returns null when
            // none matches.
            return source.VXFilterTables.SingleOrDefault(x => x.Prefix == prefix);
        }

        private VXFilterTable FindTableByName(string target, Func<VXFilterTable, bool> predicate)
        {
            var source = FilterConfig;

            var table = source.VXFilterTables.FirstOrDefault();

            while (table != null)
            {
                if (table.Name == target)
                {
                    return table;
                }

                // A table with no parent relation ends the walk with null, so only tables on the
                // first table's parent chain can be found. More than one relation for the same
                // child makes SingleOrDefault throw.
                var rel = source.VXRelations.SingleOrDefault(x => x.Child == table.Name);
                if (rel == null)
                {
                    return null;
                }

                table = source.VXFilterTables.FirstOrDefault(x => x.Name == rel.Parent);
            }

            return null;
        }
    }
}
