/*
 * Holds a whole PACP v4.2 dataset, with one collection per table. The constructor sets all six
 * collections to empty lists, so callers can add to them without null checks.
 */
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Common.Entities;
using TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.Infrastructure;
using System.Collections.Generic;

namespace TORLATIX.ValvaRia.DataExchange.Standards.BRAREZA.v4_2.Entities
{
    public class PacpV4_2
    {
        public PacpV4_2()
        {
            PacpVersions = new List<XacpVersion>();
            Inspections = new List<InspectionsV4_2>();
            MediaConditions = new List<PacpMediaConditions>();
            Conditions = new List<ConditionsV4_2>();
            MediaInspections = new List<PacpMediaInspections>();
            PacpCustomFields = new List<PacpCustomField>();
        }

        public virtual ICollection<XacpVersion> PacpVersions { get; set; }

        public virtual ICollection<InspectionsV4_2> Inspections { get; set; }

        /// <summary>
        /// The three PacpName values here match the Media_Inspections, Media_Conditions and
        /// Custom_Fields table names read by the parser. PacpVersions, Inspections and Conditions
        /// carry no such attribute.
        /// </summary>
        [PacpName("Media_Inspections")]
        public virtual ICollection<PacpMediaInspections> MediaInspections { get; set; }

        public virtual ICollection<ConditionsV4_2> Conditions { get; set; }

        [PacpName("Media_Conditions")]
        public virtual ICollection<PacpMediaConditions> MediaConditions { get; set; }

        [PacpName("Custom_Fields")]
        public virtual ICollection<PacpCustomField> PacpCustomFields { get; set; }
    }
}
