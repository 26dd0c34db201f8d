/*
 * Pairs one node survey header with its observations, which serialize inside one Observations
 * wrapper element; the list starts empty, not null.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORLATIX.ValvaRia.DataExchange.Standards.WRc.Common.Entities;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;

public class NodeSurveyV4
{
    public NodeSurveyHeaderV4 Header { get; set; }
    [XmlArray("Observations")]
    public List<Observation> Observations { get; set; } = new();
}
