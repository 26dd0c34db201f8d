/*
 * One entity entry of the descriptor XML, read from attributes; PropertyEnumerationType is
 * internal, so it is not serialized, and it caches a lazily found enum type.
 */
using System;
using System.Xml.Serialization;

namespace TORLATIX.ValvaRia.Data.Descriptor {
    public class EntityObjectItem {
        [XmlAttribute]
        public string Schema { get; set; }

        [XmlAttribute]
        public string Name { get; set; }

        [XmlAttribute]
        public string BusinessClassName { get; set; }

        [XmlAttribute]
        public string PropertyNamePrefix { get; set; }

        [XmlAttribute]
        public Guid CompatibleObjectId { get; set; }

        [XmlAttribute]
        public string Description { get; set; }

        internal Type PropertyEnumerationType { get; set; }
    }
}
