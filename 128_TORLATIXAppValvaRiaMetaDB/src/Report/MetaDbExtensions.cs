/*
 * Reads a named column from a METAIDX row: the matching METACOL's MC_IndexCol is used if one
 * exists, otherwise the name itself; null gives default(T), anything else is cast directly to T.
 */
using System.Collections.Generic;
using System.Linq;
using TORLATIX.ValvaRia.Data.EF;

namespace TORLATIX.App.ValvaRia.MetaDB.Report
{
    public static class MetaDbExtensions
    {
        public static T GetValue<T>(this METAIDX metaidx, IEnumerable<METACOL> m_metaCol, string columnName)
        {
            var idxCol = m_metaCol.FirstOrDefault(i => i.MC_Column == columnName)?.MC_IndexCol;
            object value = metaidx.GetValue(idxCol ?? columnName);
            return value == null ? default(T) : (T)value;
        }

    }
}
