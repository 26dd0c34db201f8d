/*
 * Root of the exported XML: a SurveyGroup element with a preset xsi:schemaLocation attribute,
 * whose Survey and NodeSurvey items sit directly under it without wrappers, because both lists use
 * XmlElement.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v4.Entities;

[Serializable]
[XmlRoot("SurveyGroup")]
public class WRcV4StandardModel
{ 
    [XmlAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
    public string SchemaLocation { get; set; } = "http://www.wrcplc.co.uk/srm/mscc http://www.wrcplc.co.uk/srm/schemas/mscc4_cctv.xsd";

    [XmlElement("Survey")]
    public List<SurveyV4> Survey { get; set; } = new();
    [XmlElement("NodeSurvey")]
    public List<NodeSurveyV4> NodeSurvey { get; set; } = new();
}
