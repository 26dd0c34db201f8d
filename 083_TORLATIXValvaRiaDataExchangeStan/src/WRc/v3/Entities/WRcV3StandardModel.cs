using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v3.Entities
{
    /// <summary>
    /// This class is the standard model which can export to WRc format V3.
    /// </summary>
    public class WRcV3StandardModel
    {
        /// <summary>
        /// WRc 3.0 exchange file format for each inspection in one section..
        /// </summary>
        public List<WRcV3Inspection> SectionInsections { get; }  = new List<WRcV3Inspection>();

    }
}
