using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.Sufrib.Entities
{
    /// <summary>
    /// Root of the export model. It holds one group per folder, and each group has one header
    /// (*ALGE) and its own lists of sections and nodes.
    /// </summary>
    public class SufribStandardModel
    {
        /// <summary>
        /// List of Groups/folders with all their data.
        /// </summary>
        public List<GroupSufrib> Groups { get; set; }
    }
}
