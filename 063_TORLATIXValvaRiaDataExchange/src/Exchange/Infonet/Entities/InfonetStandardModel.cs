/*
 * Holds the Infonet section and observation lists filled and read by the export handlers; both
 * start empty, never null.
 */
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.Infonet.Entities
{
    internal class InfonetStandardModel
    {
        public InfonetStandardModel()
        {
            Sections = new List<SectionInfonet>();
            Observations = new List<ObservationInfonet>();
        }

        public List<SectionInfonet> Sections { get; set; }

        public List<ObservationInfonet> Observations { get; set; }
    }
}
