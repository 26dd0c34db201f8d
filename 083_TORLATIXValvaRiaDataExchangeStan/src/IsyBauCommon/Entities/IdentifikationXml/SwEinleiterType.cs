/*
 * Wastewater discharge given as single values or as a lump sum. Either reference may stay null,
 * and a null one is not written.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [System.SerializableAttribute()]
    public class SwEinleiterType {
        public SwEinzelwerteType SwEinzelwerte { get; set; }

        public SwPauschalType SwPauschal { get; set; }
    }
}
