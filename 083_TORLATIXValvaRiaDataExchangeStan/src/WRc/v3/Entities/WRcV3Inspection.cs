using TORLATIX.ValvaRia.DataExchange.Base.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    /// <summary>
    /// This class is the entity of one inspeciton exported in WRc format V3.
    /// </summary>
    public class WRcV3Inspection
    {

        /// <summary>
        /// contains the information about OH1 which is included only once per file.
        /// </summary>
        public OH1 OH1 { get; set; }

        /// <summary>
        /// contains the information about OH2  which is included only once per file.
        /// </summary>
        public OH2 OH2 { get; set; }

        /// <summary>
        /// contains the information about OH3 which is included only once per file.
        /// </summary>
        public OH3 OH3 { get; set; }

        /// <summary>
        /// contains the information about OH4 which is included only once per file.
        /// </summary>
        public OH4 OH4 { get; set; }

        /// <summary>
        /// contains the information about OH5 which is included only once per file.
        /// </summary>
        public OH5 OH5 { get; set; }

        /// <summary>
        /// contains the information about OH6 which is included only once per file.
        /// </summary>
        public OH6 OH6 { get; set; }

        /// <summary>
        /// contains the information about OD1 which is included one or more per file.
        /// </summary>
        public List<OD1> OD1List { get; } = new List<OD1>();
    }
}
