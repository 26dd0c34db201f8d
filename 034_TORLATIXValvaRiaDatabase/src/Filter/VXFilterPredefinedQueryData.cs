/*
 * Holds the data of a predefined query as settable collections: column names, numbered options,
 * per-column value maps and per-option value lists.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.Database.Filter
{
    public class VXFilterPredefinedQueryData
    {
        public List<string> Columns { get; set; }

        public Dictionary<int, string> Options { get; set; }

        public Dictionary<string, Dictionary<string, string>> ColumnValueMap { get; set; }

        public Dictionary<int, List<string>> OptionValues { get; set; }
    }
}
