using System.Collections.Generic;

namespace TORLATIX.Core.VX.LOGIC.VXFilter
{   
    /// <summary>
    /// Data for a predefined query; Options and OptionValues share integer keys.
    /// </summary>
    public class VXFilterPredefinedQueryData
    {
        public List<string> Columns { get; set; }
        public Dictionary<int, string> Options { get; set; }
        public Dictionary<int, List<string>> OptionValues { get; set; }
        /// <summary>
        /// Contains mapping of original values to values used in application
        /// </summary>
        public Dictionary<string, Dictionary<string, string>> ColumnValueMap { get; set; }
    }
}
