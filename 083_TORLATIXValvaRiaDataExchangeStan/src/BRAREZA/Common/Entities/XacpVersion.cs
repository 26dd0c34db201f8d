using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities
{
    /// <summary>
    /// PACP XACPVersion
    /// </summary>
    public class XacpVersion
    {
        /// <summary>
        /// Gets or sets Version.
        /// </summary>
        [PacpName("Version")]
        public string Version { get; set; }
        /// <summary>
        /// Gets or sets Date.
        /// </summary>
        [PacpName("Date")]
        public DateTime? Date { get; set; }
        /// <summary>
        /// Gets or sets Notes.
        /// </summary>
        [PacpName("Notes")]
        public string Notes { get; set; }
    }
}
