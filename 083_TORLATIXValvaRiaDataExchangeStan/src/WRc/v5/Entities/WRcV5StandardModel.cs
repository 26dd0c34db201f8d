/*
 * Root object that XmlSerializer writes as a SurveyGroup element. It carries a preset
 * schemaLocation attribute in the XML Schema instance namespace. Each pipe Survey and each
 * NodeSurvey is written as a repeated element directly under the root, with no wrapper element.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.WRc.v5.Entities
{
    [Serializable]
    [XmlRoot("SurveyGroup")]
    public class WRcV5StandardModel
    {
        [XmlAttribute("schemaLocation", Namespace = "http://www.w3.org/2001/XMLSchema-instance")]
        public string SchemaLocation { get; set; } = "http://www.wrcplc.co.uk/srm/mscc http://www.wrcplc.co.uk/srm/schemas/mscc5_cctv.xsd";

        [XmlElement("Survey")]
        public List<SurveyV5> Survey { get; set; } = new List<SurveyV5>();
        [XmlElement("NodeSurvey")]
        public List<NodeSurveyV5> NodeSurvey { get; set; } = new List<NodeSurveyV5>();
    }
}
