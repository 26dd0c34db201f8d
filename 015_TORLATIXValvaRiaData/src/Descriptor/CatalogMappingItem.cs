/*
 * XML-attribute row mapping a catalog column to a property of one schema object, used when direct
 * property lookup fails.
 */
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.Descriptor {
    public class CatalogMappingItem {
        [XmlAttribute]
        public string Schema { get; set; }

        [XmlAttribute]
        public string ObjectName { get; set; }

        [XmlAttribute]
        public string PropertyName { get; set; }

        [XmlAttribute]
        public string CatalogColumn { get; set; }
    }
}
