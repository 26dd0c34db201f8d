/*
 * Models a coded XML field with two code attributes, ADE and CDE, and the element's text as Value.
 * Many node properties reuse it.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Exchange.SufX.Entities
{
    public class FieldDescriptionSufX
    {
        [XmlAttribute("ADE")]
        public string DescriptionAde { get; set; }

        [XmlAttribute("CDE")]
        public string DescriptionCde { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
