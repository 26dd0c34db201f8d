/*
 * Pairs a node survey header with its observations; the list starts empty, so callers can Add to
 * it without creating it first.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities
{
    public class NodeSurveyV5
    {
        public NodeSurveyHeaderV5 Header { get; set; }

        [XmlArray("Observations")]
        public List<Observation> Observations { get; set; } = new List<Observation>();
    }
}
