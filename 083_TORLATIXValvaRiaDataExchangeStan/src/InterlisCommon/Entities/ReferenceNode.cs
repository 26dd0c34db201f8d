/*
 * Holds a reference that serializes as an anonymous element whose only content is a REF attribute.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.DataExchange.Standards.InterlisCommon.Entities
{
    [XmlType(AnonymousType = true)]
    public class ReferenceNode
    {
        [XmlAttribute(AttributeName = "REF")]
        public string Value { get; set; }

        /// <summary>
        /// Lets a plain string key be assigned wherever a ReferenceNode is expected, wrapping it in
        /// a new instance.
        /// </summary>
        public static implicit operator ReferenceNode(string value)
        {
            return new()
            {
                Value = value
            };
        }
    }
}
