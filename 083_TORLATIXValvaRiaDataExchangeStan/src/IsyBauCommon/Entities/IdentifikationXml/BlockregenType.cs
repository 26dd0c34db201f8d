/*
 * Describes a block rainfall by total, duration and frequency. Each is a two-decimal value paired
 * with an ignored Specified flag. The flags default to false, so a new instance writes none of the
 * three until they are set.
 */
using System;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Base.Common;

namespace TORLATIX.ValvaRia.DataExchange.Standards.IsyBauCommon.Entities.IdentifikationXml
{
    [Serializable]
    public class BlockregenType
    {
        [DecimalFormatter("0.00")]
        public decimal SummeBlockregen { get; set; }
        [XmlIgnore]
        public bool SummeBlockregenSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal DauerBlockregen { get; set; }
        [XmlIgnore]
        public bool DauerBlockregenSpecified { get; set; }

        [DecimalFormatter("0.00")]
        public decimal Haeufigkeit { get; set; }
        [XmlIgnore]
        public bool HaeufigkeitSpecified { get; set; }
    }
}
