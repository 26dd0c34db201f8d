/*
 * Holds a reference written as the REF attribute. A string converts implicitly, so an id can be
 * assigned directly, as in UntersuchungRef = tid.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities.KEK
{
    [XmlType(AnonymousType = true)]
    public class ReferenceNode
    {
        [XmlAttribute(AttributeName = "REF")]
        public string Value { get; set; }

        public static implicit operator ReferenceNode(string value)
        {
            return new ReferenceNode() { Value = value };
        }
    }
}
